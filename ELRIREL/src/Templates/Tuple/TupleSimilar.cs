/*
 * Pair of same-typed values that Swap can exchange in place.
 */
namespace ELRIREL.Templates.Tuple
{
	public class TupleSimilar<A> : Tuple<A, A>
	{
		public TupleSimilar() : base() { }
		public TupleSimilar(A a, A b) : base(a, b)
		{
			_a = a;
			_b = b;
		}

		public void Swap()
		{
			A temp = _a;
			_a = _b;
			_b = temp;
		}
	}
}
