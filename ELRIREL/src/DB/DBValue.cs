/*
 * Wraps a value with a null flag and keeps the value and null state given at construction, so
 * IsUpdated can compare against them and Revert can restore them.
 */
namespace ELRIREL.DB
{
	public class DBValue<T>
	{
		T _val;
		T _OriginalVal;
		bool _isNull = true;
		bool _bOriginalIsNull = true;

		public DBValue() { ; }
		public DBValue(T val)
		{
			_bOriginalIsNull = _isNull = (null == (object)val);
			_OriginalVal = _val = val;
		}

		public T Value
		{ 
			get 
			{
				if (_isNull)
					throw new System.NullReferenceException("The object is set to null so no Value can be derived.");
				return _val;
			}
			
			set 
			{
				_isNull = (null == (object)value);
				_val = value;
			}
		}


		public bool IsNull()
		{
			return _isNull;
		}

		public void SetNull()
		{
			_isNull = true;
		}

		public bool IsUpdated()
		{
			// Two nulls count as unchanged; otherwise a changed null state or an unequal value
			// counts as updated.
			if ((_isNull && _bOriginalIsNull))
				return false;
			return ((_isNull != _bOriginalIsNull) || (! _val.Equals(_OriginalVal)));
		}

		public void Revert()
		{
			_isNull = _bOriginalIsNull;
			_val = _OriginalVal;
		}
	}
}
