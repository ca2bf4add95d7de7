/*
 * Collects used and total size for up to five fixed drives and posts them to the
 * ClientDiskCapacityUpload.page action through getURL, reusing BaseWao's certificate check. Each
 * counted drive adds one value under each of three repeated keys, so the three value lists stay
 * aligned by position. Upload failures are logged, not thrown.
 */
using FenreTix.Common;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;

namespace FenreTix.Wao
{
    class DiskCapacityWao : BaseWao
    {
        public void uploadDiskCapacity()
        {

            //ネットワーク宛先にデータを送信する準備を行う。
            using (WebClient wc = new WebClient())
            {
                wc.Proxy = null;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                ServicePointManager.Expect100Continue = false;

                //送信するデータをフォーマットに沿って書き換えクエリストリングを作成する
                NameValueCollection nvc = new NameValueCollection();

                //ディスクは5個までに制限する
                int diskcnt = 1;
                string strDiskLetter = "";
                string strDiskUsedAmount = "";
                string strDiskTotalSize = "";
                // diskcnt grows only for fixed drives, so removable or network drives don't use up
                // the five slots; with six fixed drives, the first five in GetDrives order are
                // sent.
                foreach (DriveInfo di in DriveInfo.GetDrives())
                {
                    //ドライブタイプがローカルドライブ(固定ドライブ）の場合のみ取得
                    //このドライブ数が5つの場合は制限を加えて処理を行う。
                    if (di.DriveType == DriveType.Fixed && diskcnt <= 5)
                    {
                        // Name looks like "C:\", giving the letter "C". Sizes are bytes divided by
                        // 1024 three times, formatted with one decimal in the current culture, so
                        // 536870912000 bytes total becomes 500.0.
                        strDiskLetter = di.Name.Substring(0, 1);
                        //使用容量を計算
                        strDiskUsedAmount = ((di.TotalSize - di.TotalFreeSpace) / 1024D / 1024D / 1024D).ToString("#,##0.0");

                        //トータルサイズを計算
                        strDiskTotalSize = (di.TotalSize / 1024D / 1024D / 1024D).ToString("#,##0.0");

                        // Keys repeat for each drive, and NameValueCollection keeps every value in
                        // order under one key.
                        nvc.Add("drive_letter", strDiskLetter);
                        nvc.Add("drive_used_amount", strDiskUsedAmount);
                        nvc.Add("drive_total_size", strDiskTotalSize);

                        diskcnt++;
                    }
                }

                //サーバーに対してディスク容量情報を送信する。
                try
                {
                    wc.UploadValues(getURL("ClientDiskCapacityUpload.page"), nvc);
                    // The indexer joins a key's values with commas, so the log line shows every
                    // drive, such as C,D.
                    Logger.WriteLog("ディスク容量送信:" + nvc["drive_letter"] + " - " + nvc["drive_used_amount"] + " - " + nvc["drive_total_size"]);
                }
                catch (Exception e)
                {
                    // Errors are only logged here, so the caller never sees a failed upload.
                    Logger.WriteLog(e.ToString());
                }
            }

        }
    }
}
