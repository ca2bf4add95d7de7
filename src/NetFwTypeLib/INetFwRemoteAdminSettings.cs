/*
 * Firewall remote-administration settings reached through INetFwProfile.RemoteAdminSettings;
 * setting Enabled turns remote administration on or off for that profile through a COM call.
 */
namespace NetFwTypeLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier, Guid("d4becddf-6f73-4a83-b832-9c66874cd20e"), ComImport]
    public interface INetFwRemoteAdminSettings
    {
        [DispId(4)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
    }
}
