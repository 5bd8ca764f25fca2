/*
 * Reads one entity at a time from a container, and is disposable.
 */
using System;
using LogCutter.Core.Entities;

namespace LogCutter.Core.Sources
{
	public interface ISearchContainerReader : IDisposable
	{
		Entity ReadLine();
	}
}
