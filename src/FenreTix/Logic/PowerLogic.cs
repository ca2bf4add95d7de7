/*
 * Configures power and remote management on the local PC through WMI, the registry and the Windows
 * firewall. reboot calls Win32Shutdown on the operating system object. powerAllSetting walks the
 * Ethernet adapters and, through the root\wmi power classes, enables power-off, wake and
 * magic-packet-only wake for each. It then applies two registry values and a firewall change and
 * returns only the messages of the steps that failed. getWMIQueryData builds the searchers for the
 * adapter and device queries, and checkExecUser looks for a specific local account.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.DirectoryServices;
using FenreTix.Common;

namespace FenreTix.Logic
{
    class PowerLogic
    {
        /// <summary>
        /// PCの再起動
        /// </summary>
        public void reboot()
        {
            ConnectionOptions connOpt = new ConnectionOptions();
            // Impersonation together with EnablePrivileges lets the call use the caller's shutdown
            // privilege, which Win32Shutdown requires.
            connOpt.Impersonation = ImpersonationLevel.Impersonate;
            //Enable All Priviledges
            connOpt.EnablePrivileges = true;
            ManagementScope scope =
            new ManagementScope(@"\ROOT\CIMV2", connOpt);      
            scope.Connect();
            ObjectQuery objQuery = new ObjectQuery(
            "select * from Win32_OperatingSystem");
            ManagementObjectSearcher wmiSeacher =
            new ManagementObjectSearcher(scope, objQuery);

            // Each returned operating system instance is asked to reboot; on the local machine the
            // query yields the running OS.
            foreach (ManagementObject obj in wmiSeacher.Get())
            {
                //Win32Shutdown関数に渡すパラメータを取得する
                ManagementBaseObject outParams
                = obj.GetMethodParameters("Win32Shutdown");
                //パラメータのFlagプロパティに再起動を示す2を設定する
                outParams["Flags"] = 2;
                outParams["Reserved"] = 0;
                //Win32Shutdown関数を呼び出す
                //これにより、PCが再起動する
                obj.InvokeMethod("Win32Shutdown", outParams, null);
                //インスタンスを解放
                obj.Dispose();
            }
            //searcherを解放
            wmiSeacher.Dispose();
        }

        /// <summary>
        /// PCのWOL他を設定
        /// </summary>
        public List<string> powerAllSetting()
        {

            // 戻り用
            List<string> strErrorMessages = new List<string>();

            // ネットワークアダプタ取得
            ManagementObjectSearcher mmosAdapter = this.getAdapter();

            // 取得したアダプタ毎に処理
            foreach (ManagementObject mmoNic in mmosAdapter.Get())
            {

                System.Console.WriteLine("DEBUG:" + mmoNic["Name"].ToString());

                // WOLを行うネットワークID(PNPDeviceID)を取得
                string NetWorkIDStr = mmoNic["PNPDeviceID"].ToString();

                // 電源管理で電源を切れるようにする。
                devicePowerOffSetting(NetWorkIDStr);
                // LANから起動性能で起動許可にチェックに行う。
                deviceStandbySetting(NetWorkIDStr);
                // マジックパケットで起動性能を付けるに
                deviceManagementStandbySetting(NetWorkIDStr);
            }
            //searcherを解放
            mmosAdapter.Dispose();
            
            // Each helper returns an empty string on success or a message on failure, so the list
            // gets one entry per step.
            strErrorMessages.Add(regShutdownForceGuest());
            strErrorMessages.Add(regShutdownLocalAccountTokenFilterPolicy());
            strErrorMessages.Add(firewallShutdownSettings());


            // Removing the empty strings leaves only failure messages, so an empty list means all
            // three system settings succeeded. The results of the per-adapter device settings are
            // not included.
            strErrorMessages.RemoveAll(str => str.Equals(""));
            return strErrorMessages;
        }
        /// <summary>
        /// レジストリ
        /// 管理者権限
        /// </summary>
        /// <returns></returns>
        private string regShutdownForceGuest()
        {
            string strErrorMessage = "";
            // ForceGuest 0 makes network logons use their own account instead of Guest. A failed
            // write adds the 外部権限 message.
            if (RegistryManager.setCreateRegistryHklmKeyValue("SYSTEM\\CurrentControlSet\\Control\\Lsa\\", "ForceGuest", "0",Microsoft.Win32.RegistryValueKind.DWord) == false)
            {
                strErrorMessage = "レジストリ設定に失敗しました。({0})".Replace("{0}", "外部権限");
            }
            return strErrorMessage;
        }

        /// <summary>
        /// レジストリ
        /// 管理者権限
        /// </summary>
        /// <returns></returns>
        private string regShutdownLocalAccountTokenFilterPolicy()
        {
            string strErrorMessage = "";

            // LocalAccountTokenFilterPolicy 1 gives remote connections by local administrators a
            // full token under UAC.
            if (RegistryManager.setCreateRegistryHklmKeyValue("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\", "LocalAccountTokenFilterPolicy", "1",Microsoft.Win32.RegistryValueKind.DWord)  == false)
            {
                strErrorMessage = "レジストリ設定に失敗しました。({0})".Replace("{0}", "UAC対応");
            }
            return strErrorMessage;
        }

        /// <summary>
        /// ファイアーウォール
        /// リモート管理とICMPエコー要求を許可する
        /// 管理者権限
        /// </summary>
        /// <returns></returns>
        private string firewallShutdownSettings()
        {
            string strErrorMessage = "";

            try
            {
                // The firewall manager is created through COM by ProgID. Any failure, including a
                // missing ProgID, is caught and its text appended after a line break. Only the
                // current profile is changed.
                Type NetFwMgrType = Type.GetTypeFromProgID("HNetCfg.FwMgr");
                NetFwTypeLib.INetFwMgr mgr = (NetFwTypeLib.INetFwMgr)Activator.CreateInstance(NetFwMgrType);
                mgr.LocalPolicy.CurrentProfile.RemoteAdminSettings.Enabled = true;
                mgr.LocalPolicy.CurrentProfile.IcmpSettings.AllowInboundEchoRequest = true;
            }
            catch (Exception e)
            {
                strErrorMessage = "ファイアウォールの設定に失敗しました。({0})".Replace("{0}", "ファイアウォール対応");
                strErrorMessage = strErrorMessage  + "\r\n"  + e.Message;
            }
            return strErrorMessage;
        }


        #region "Device設定用"
        /// <summary>
        /// 電源管理。設定で電源を切可能とする
        /// </summary>
        /// <param name="netWorkid"></param>
        private bool devicePowerOffSetting(string netWorkid)
        {
            bool hantei = false;
            // 電源の管理可能とする
            using (System.Management.ManagementObjectSearcher mmosRetObj = getWMIQueryData(@"\ROOT\wmi", "SELECT * FROM MSPower_DeviceEnable")) // MSPower_DeviceEnable
            { 
                foreach (ManagementObject mmoProc in mmosRetObj.Get())
                {

                    // Matching is a case-insensitive prefix test: InstanceName is cut to the
                    // PNPDeviceID length and compared with it. Example: id ABC\1 matches instance
                    // abc\1_0, which is cut to abc\1. An instance shorter than the id stays
                    // unequal.
                    int stringBreake = ((mmoProc["InstanceName"].ToString().Length < netWorkid.Length)) ? mmoProc["InstanceName"].ToString().Length : netWorkid.Length;

                    string instanceNameStr = mmoProc["InstanceName"].ToString().Substring(0, stringBreake).ToLower();
                    if (instanceNameStr.Equals(netWorkid.ToLower()))
                    {

                        mmoProc["Enable"] = "True";
                        // Put writes the changed Enable value back. hantei reports whether at
                        // least one instance matched.
                        mmoProc.Put();
                        hantei = true;
                    }
                }
            }

            return hantei;
        }

        /// <summary>
        /// LAN から起動性能
        /// </summary>
        /// <param name="netWorkid"></param>
        private bool deviceStandbySetting(string netWorkid)
        {
            bool hantei = false;
            using (ManagementObjectSearcher mmosRetObj = getWMIQueryData(@"\ROOT\wmi", "SELECT * FROM MSPower_DeviceWakeEnable"))
            {
                foreach (ManagementObject mmoProc in mmosRetObj.Get())
                {

                    int stringBreake = ((mmoProc["InstanceName"].ToString().Length < netWorkid.Length)) ? mmoProc["InstanceName"].ToString().Length : netWorkid.Length;

                    string instanceNameStr = mmoProc["InstanceName"].ToString().Substring(0, stringBreake).ToLower();
                    // Uses the same prefix match as devicePowerOffSetting, applied to the
                    // wake-enable class.
                    if (instanceNameStr.Equals(netWorkid.ToLower()))
                    {
                        mmoProc["Enable"] = "True";
                        mmoProc.Put();
                        hantei = true;
                    }
                }
            }
            return hantei;
        }

        /// <summary>
        /// Magicパケットをオンに登録
        /// </summary>
        /// <param name="netWorkid"></param>
        private bool deviceManagementStandbySetting(string netWorkid)
        {
            bool hantei = false;
            using (ManagementObjectSearcher mmosRetObj = getWMIQueryData(@"\ROOT\wmi", "SELECT * FROM MSNdis_DeviceWakeOnMagicPacketOnly"))
            {
                foreach (ManagementObject mmoProc in mmosRetObj.Get())
                {

                    int stringBreake = ((mmoProc["InstanceName"].ToString().Length < netWorkid.Length)) ? mmoProc["InstanceName"].ToString().Length : netWorkid.Length;

                    string instanceNameStr = mmoProc["InstanceName"].ToString().Substring(0, stringBreake).ToLower();
                    if (instanceNameStr.Equals(netWorkid.ToLower()))
                    {
                        // Sets the magic-packet-only wake flag on each matching instance.
                        mmoProc["EnableWakeOnMagicPacketOnly"] = "True";
                        mmoProc.Put();
                        hantei = true;
                    }
                }
            }
            return hantei;
        }

        #endregion

        /// <summary>
        /// 実行用ユーザー存在有無確認
        /// </summary>
        /// <returns>無いとき false 　あるとき true</returns>
        public bool checkExecUser()
        {
            // The WinNT provider lists the objects on the local machine. Only a User named
            // easy_service counts, and each entry is disposed after it is checked.
            using (DirectoryEntry local = new DirectoryEntry("WinNT://" + Environment.MachineName))
            {
                SortedDictionary<string, string> userList = new SortedDictionary<string, string>();
                foreach (DirectoryEntry diren in local.Children) {
                    using (diren) {
                        if (diren.SchemaClassName == "User" && "easy_service" == diren.Name) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// NIC取得
        /// </summary>
        /// <returns></returns>
        private ManagementObjectSearcher getAdapter()
        {
            // AdapterTypeId 0 is Ethernet 802.3, so other adapter types get no wake settings.
            string WQL = "SELECT * FROM Win32_NetworkAdapter WHERE AdapterTypeId=0";

            return getWMIQueryData(@"\ROOT\Cimv2", WQL);

        }


        private ManagementObjectSearcher getWMIQueryData(string scope, string WQL)
        {
            // Scope and query are only stored; the query runs when the caller calls Get. The
            // caller owns the returned searcher and must dispose it.
            System.Management.ManagementScope mmsManagementScope = new System.Management.ManagementScope(scope);
            System.Management.ObjectQuery mmoObject = new System.Management.ObjectQuery(WQL);
            return new System.Management.ManagementObjectSearcher(mmsManagementScope, mmoObject);
        }
    }
}
