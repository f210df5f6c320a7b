/*
 * COM interop view of an ADO error object, exposing only its read-only Description string, which
 * is also the default member through DispId 0.
 */
namespace ADODB {
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport]
	[DefaultMember("Description")]
	[TypeIdentifier]
	[Guid("00000500-0000-0010-8000-00AA006D2EA4")]
	public interface Error
	{
		[DispId(0)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
