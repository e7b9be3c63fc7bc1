/*
 * Declares a disposable store of string events that are pushed, swapped, read and cleared.
 */
using System;
using System.Collections.Generic;

namespace DeltaDNA
{
	public interface IEventStore : IDisposable
	{
		bool Push(string obj);
		bool Swap();
		List<string> Read();
		void Clear();
	}
}
