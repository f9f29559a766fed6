using System;
using System.Collections;

namespace Elmenia.APIDLL
{
	/// <summary>
	/// Collection of Queue objects.
	/// </summary>
	public class Queues : CollectionBase
	{
		public Queues()
		{
		}
	
		public void Add(Queue obj)
		{
			// When you add a Queue object to the collection by calling Add
			// on the base class CollectionBase, Add causes the OnInsertComplete
			// method to execute.
			List.Add(obj);
		}
	    public void Remove(Queue obj)
        {
            // Queue does not override Equals, so the match is by reference. An object that is not
            // in the list throws ArgumentException.
            List.Remove(obj);
        }

		public Queue Item(int Index)
		{
			return (Queue) List[Index];
		}
	}
}
