/*
 * Embedded COM view of the Windows Firewall ICMP settings, reached through
 * INetFwProfile.IcmpSettings; AllowInboundEchoRequest reads or writes whether inbound ping echo
 * requests are allowed.
 */
namespace NetFwTypeLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier, Guid("A6207B2E-7CDD-426A-951E-5E1CBC5AFEAD"), ComImport]
    public interface INetFwIcmpSettings
    {
        [DispId(3)]
        bool AllowInboundEchoRequest { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][param: In] set; }
    }
}
