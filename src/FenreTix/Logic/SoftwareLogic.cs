/*
 * Gathers the user name, the computer name and the installed-software listings into one text block
 * and uploads it with SoftwareWao.uploadData. The name lines end in CRLF, and the four listings
 * follow in the order 32-bit user, 32-bit machine, 64-bit user, 64-bit machine.
 */
using System.Linq;
using System.Text;

using FenreTix.Forms;
using FenreTix.Wao;
using FenreTix.Common;

namespace FenreTix.Logic
{
    class SoftwareLogic
    {
        /// <summary>
        /// インストール済みソフトウェア情報をアップロード
        /// </summary>
        public static void uploadSoftware()
        {
            StringBuilder sb = new StringBuilder();

            //ユーザー名コンピュータ名
            sb.Append("USER_NAME=" + MainForm.userName + "\r\n");
            sb.Append("PC_NAME=" + RegistryManager.getComputerName() + "\r\n");

            // 32bit && User空間
            sb.Append(RegistryManager.getInstalledSoftware(false, false));
            // 32bit && Machine空間
            sb.Append(RegistryManager.getInstalledSoftware(false, true));

            // 64bit && User空間
            sb.Append(RegistryManager.getInstalledSoftware(true, false));

            // 64bit && Machine空間
            sb.Append(RegistryManager.getInstalledSoftware(true, true));

            SoftwareWao.uploadData(sb.ToString());
        }
    }
}
