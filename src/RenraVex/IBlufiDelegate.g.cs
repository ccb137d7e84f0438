using System;
using Foundation;
using ObjCRuntime;
namespace RenraVex
{
	[Protocol (Name = "BlufiDelegate", WrapperType = typeof (BlufiDelegateWrapper))]
	public interface IBlufiDelegate : INativeObject {
	}
}
