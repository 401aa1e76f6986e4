///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.HelperClasses
{
	/// <summary>Singleton implementation of the inheritance info provider (the project has no inheritance hierarchies).</summary>
	public static class InheritanceInfoProviderSingleton
	{
		private static readonly IInheritanceInfoProvider _providerInstance = new InheritanceInfoProviderCore();

		/// <summary>Gets the singleton instance of the InheritanceInfoProviderCore</summary>
		public static IInheritanceInfoProvider GetInstance()
		{
			return _providerInstance;
		}
	}

	/// <summary>Actual implementation of the InheritanceInfoProvider.</summary>
	internal class InheritanceInfoProviderCore : InheritanceInfoProviderBase
	{
		internal InheritanceInfoProviderCore()
		{
			InitClass();
		}
	}
}
