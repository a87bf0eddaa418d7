/*
 * HashSet subclass that declares only four constructors, each ignoring its capacity, load factor
 * or source collection.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class LinkedHashSet : HashSet, Set, Collection, Iterable, Cloneable, java.io.Serializable
	{
		public LinkedHashSet(int p1, float p2)
		{
		}

		public LinkedHashSet(int p1)
		{
		}

		public LinkedHashSet()
		{
		}

		public LinkedHashSet(Collection p1)
		{
		}
	}
}
