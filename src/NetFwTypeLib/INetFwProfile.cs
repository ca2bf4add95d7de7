/*
 * Exposes the two settings objects reached from the active firewall profile. Guid and
 * TypeIdentifier let the runtime match this embedded copy to the real COM interface, and each
 * DispId must match the type library.
 */
namespace NetFwTypeLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier, Guid("174a0dda-e9f9-449d-993b-21ab667ca456"), ComImport]
    public interface INetFwProfile
    {
        [DispId(6)]
        INetFwRemoteAdminSettings RemoteAdminSettings { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        INetFwIcmpSettings IcmpSettings { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
