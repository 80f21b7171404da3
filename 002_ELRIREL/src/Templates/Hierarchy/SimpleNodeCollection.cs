using System.Collections;

namespace ELRIREL.Templates.Hierarchy {
	/// <summary>
	/// Typed list of SimpleNode items over CollectionBase. The indexer casts on every read, so only
	/// SimpleNode&lt;T&gt; items should go into List.
	/// </summary>
	public class SimpleNodeCollection<T> : CollectionBase 
	{
			public void Add(SimpleNode<T> o)
			{                
				this.List.Add(o);
			}
            
			/// <summary>
			/// A bad index throws ArgumentOutOfRangeException from the underlying list.
			/// </summary>
			public SimpleNode<T> this[int n] 
			{                    
				get 
				{                        
					return (SimpleNode<T>)this.List[n];
				}
				set 
				{                        
					this.List[n] = value;                  
				}
			}
	}
}
