using System;

namespace GalreTia.GARNONIX
{
	/// <summary>
	/// Equality and hashes of an object's content: the fields not marked [IsNotContent]; the
	/// critical content leaves out the fields marked [IsNotCriticalContent] too.
	/// </summary>
	public interface IEquatableContent
	{
		int GetContentHashCode();
		int GetCriticalContentHashCode();
		bool HasEqualContent(object other);
		bool HasEqualCriticalContent(object other);
	}

	public interface IEquatableContent<T> : IEquatableContent
	{
		bool HasEqualContent(T other);
		bool HasEqualCriticalContent(T other);
	}

	/// <summary>The class compares by content (IEquatableContent); lists of it compare without regard to order.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CheckEqualContentAttribute : Attribute { }

	/// <summary>The field is left out of content equality and content hashes.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class IsNotContentAttribute : Attribute { }

	/// <summary>The field is database bookkeeping.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class IsForDatabaseAttribute : Attribute { }

	/// <summary>The list compares by content without regard to the order of its items.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class IgnoreOrderForContentAttribute : Attribute { }

	/// <summary>The field is left out of critical-content equality and hashes.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class IsNotCriticalContentAttribute : Attribute { }
}
