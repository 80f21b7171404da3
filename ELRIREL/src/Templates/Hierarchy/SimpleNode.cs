/*
 * Tree node pairing a value with a possibly null collection of child nodes, which are created
 * lazily when looked up by value.
 */
namespace ELRIREL.Templates.Hierarchy {
	public class SimpleNode<TypeOfValue> 
	{
		TypeOfValue _value;
		SimpleNodeCollection<TypeOfValue> _subnodes;
		public TypeOfValue Value { get { return _value; } set { _value = value; } }
		public SimpleNodeCollection<TypeOfValue> SubNodes { get { return _subnodes; } set { _subnodes = value; } }

		public SimpleNode(TypeOfValue val, SimpleNodeCollection<TypeOfValue> subNodes)
		{
			_value = val;
			_subnodes = subNodes;
		}

		/// <summary>
		/// Returns the first child whose value equals val or appends a new leaf for it, creating
		/// the collection on first use, so repeated calls with one value return one node.
		/// </summary>
		public SimpleNode<TypeOfValue> GetSetSubNodeByValue(TypeOfValue val) 
		{
			if (null == _subnodes) {
				_subnodes = new SimpleNodeCollection<TypeOfValue>();
				SimpleNode<TypeOfValue> newNode = new SimpleNode<TypeOfValue>(val, null);
				_subnodes.Add(newNode);
				return newNode;
			}
			if (_subnodes.HasValue(val)) {
				return _subnodes.GetByValue(val);
			}
			else {
				SimpleNode<TypeOfValue> newNode = new SimpleNode<TypeOfValue>(val, null);
				_subnodes.Add(newNode);
				return newNode;
			}
		}

	}
}
