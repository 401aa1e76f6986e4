///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>A typed collection of NamespaceEntity items (the registered page and control names).</summary>
	[Serializable]
	public class NamespaceCollection : EntityCollection<NamespaceEntity>
	{
		/// <summary>CTor</summary>
		/// <param name="initialContents">The initial contents of this collection.</param>
		public NamespaceCollection(IEnumerable<NamespaceEntity> initialContents) : base(initialContents)
		{
		}
	}
}
