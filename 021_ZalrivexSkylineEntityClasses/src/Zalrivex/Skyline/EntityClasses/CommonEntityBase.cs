///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Common base class which is the base class for all entities.</summary>
	[Serializable]
	public abstract partial class CommonEntityBase : EntityBase2
	{
		/// <summary>CTor</summary>
		/// <param name="name">The name of the entity type.</param>
		protected CommonEntityBase(string name) : base(name)
		{
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected CommonEntityBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>Called at the end of the initialization of the class members of an entity.</summary>
		protected virtual void OnInitClassMembersComplete()
		{
		}

		/// <summary>Creates the ITypeDefaultValue instance used to provide default values for value types which aren't of type nullable(of T)</summary>
		protected override ITypeDefaultValue CreateTypeDefaultValueProvider()
		{
			return new TypeDefaultValue();
		}
	}
}
