using System;

// AOT Hint for iOS IL2CPP
public sealed class MonoPInvokeCallbackAttribute : Attribute {
	/// <summary>
	/// The argument is never stored; only the attribute's presence on a method matters.
	/// </summary>
	public MonoPInvokeCallbackAttribute(Type type){}
}
