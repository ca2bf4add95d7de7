/*
 * Entry point of the Windows Firewall COM chain: LocalPolicy leads to INetFwPolicy, then
 * CurrentProfile, then that profile's ICMP and remote-admin settings.
 */
namespace NetFwTypeLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("f7898af5-cac4-4632-a2ec-da06e5111af2"), TypeIdentifier, ComImport]
    public interface INetFwMgr
    {
        [DispId(1)]
        INetFwPolicy LocalPolicy { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
