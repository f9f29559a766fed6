using System;
using System.Collections;

namespace Elmenia.APIDLL
{
	/// <summary>
	/// Collection of QueuedCall objects.
	/// </summary>
	public class QueuedCalls : CollectionBase
	{
		public QueuedCalls()
		{
		}
	
		/// <summary>
		/// The same call may be added twice. Adding null throws ArgumentNullException.
		/// </summary>
		public void Add(QueuedCall obj)
		{
			// When you add a QueuedCall object to the collection by calling Add
			// on the base class CollectionBase, Add causes the OnInsertComplete
			// method to execute.
			List.Add(obj);
		}

        public QueuedCall Item(int Index)
		{
			// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
			return (QueuedCall) List[Index];
		}
	}
}
