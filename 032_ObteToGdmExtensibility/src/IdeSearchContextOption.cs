/*
 * Flags for search kinds. Simple, Criteria and Custom can combine; for example, 0x0003 means
 * simple plus criteria.
 */
using System;
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	[Flags]
	public enum IdeSearchContextOption
	{
		[Description( "None" )] None,
		[Description( "Simple" )] SimpleSearch = 0x0001,
		[Description( "Criteria" )] CriteriaSearch = 0x0002,
		[Description( "Custom" )] CustomSearch = 0x0004
	}
}
