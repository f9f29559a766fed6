using System;
using System.Collections;

namespace Elmenia.APIDLL
{
	/// <summary>
	/// Collection of QueueMember objects.
	/// </summary>
	public class QueueMembers : CollectionBase
	{
		public QueueMembers()
		{
		}
	
		/// <summary>
		/// Duplicates are kept. CollectionBase's default validation rejects null with
		/// ArgumentNullException.
		/// </summary>
		public void Add(QueueMember obj)
		{
			// When you add a QueueMember object to the collection by calling Add
			// on the base class CollectionBase, Add causes the OnInsertComplete
			// method to execute.
			List.Add(obj);
		}

        public QueueMember Item(int Index)
		{
			// Index must lie in 0..Count-1.
			return (QueueMember) List[Index];
		}
	}
}
