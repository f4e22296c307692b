// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace Unity.Collections
{
	/// <summary>
	/// A view over an array that someone else owns.
	/// </summary>
	public struct NativeArray<T> where T : struct
	{
		T[] _array;

		public NativeArray(T[] array)
		{
			_array = array;
		}

		public int Length {
			get { return _array.Length; }
		}

		public T this[int index] {
			get { return _array[index]; }
			set { _array[index] = value; }
		}
	}
}
