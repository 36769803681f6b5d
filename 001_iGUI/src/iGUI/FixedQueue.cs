/*
 * Holds at most capacity items, newest first: Queue inserts at index 0 and trims the oldest from
 * the end once the count exceeds capacity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace iGUI
{
	public class FixedQueue<T>
	{
		private int size;
		private List<T> list = new List<T>();
		public FixedQueue(int capacity){
			size = capacity;
		}
		public void Queue (T element){
			list.Insert(0,element);
			if(list.Count > size){
				list.RemoveAt(list.Count - 1);
			}
		}
		/// <summary>
		/// Newest item; an empty queue throws here.
		/// </summary>
		public T First{
			get{
				return list[0];
			}
		}
		public T Last{
			get{
				return list[list.Count-1];
			}
		}
		public void Clear(){
			list.Clear();
		}
		public int Count{
			get{
				return list.Count;
			}
		}
		public T Get(int i){
			return list[i];
		}
	}
}
