///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.HelperClasses
{
	/// <summary>Class which delivers the default value for a given type, used when a field is NULL and its property is read.</summary>
	[Serializable]
	public partial class TypeDefaultValue : ITypeDefaultValue
	{
		/// <summary>Returns the default value for the type specified.</summary>
		public object GetDefaultValue(Type defaultValueType)
		{
			if (defaultValueType == typeof(string))
			{
				return string.Empty;
			}
			if (defaultValueType == typeof(byte[]))
			{
				return new byte[0];
			}
			if (defaultValueType == typeof(DateTime))
			{
				return DateTime.MinValue;
			}
			if (defaultValueType == typeof(Guid))
			{
				return Guid.Empty;
			}
			if (defaultValueType.IsValueType)
			{
				return Activator.CreateInstance(defaultValueType);
			}
			return null;
		}
	}
}
