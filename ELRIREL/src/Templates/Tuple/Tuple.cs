/*
 * Mutable pair exposed as First and Last, with protected fields for subclasses.
 */
namespace ELRIREL.Templates.Tuple
{
	public class Tuple<A, B>
	{
		protected A _a;
		protected B _b;

		public Tuple() { }
		public Tuple(A a, B b)
		{
			_a = a;
			_b = b;
		}

		public A First  {get {return _a;} set {_a = value;}}
		public B Last  {get {return _b;} set {_b = value;}}
	}
}
