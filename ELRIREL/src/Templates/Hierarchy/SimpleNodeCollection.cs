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

			/// <summary>
			/// True where a node of this collection holds a value equal to val.
			/// </summary>
			public bool HasValue(T val)
			{
				return null != GetByValue(val);
			}

			/// <summary>
			/// The first node of this collection whose value equals val, or null.
			/// </summary>
			public SimpleNode<T> GetByValue(T val)
			{
				foreach (SimpleNode<T> node in this.List)
				{
					if (Equals(node.Value, val))
						return node;
				}
				return null;
			}
	}
}
