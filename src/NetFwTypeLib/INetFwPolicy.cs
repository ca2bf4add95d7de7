/*
 * Middle link of the firewall COM chain; CurrentProfile returns the active INetFwProfile,
 * marshalled as a COM interface, whose settings objects are then read or changed.
 */
namespace NetFwTypeLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier, Guid("d46d2478-9ac9-4008-9dc7-5563ce5536cc"), ComImport]
    public interface INetFwPolicy
    {
        [DispId(1)]
        INetFwProfile CurrentProfile { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
