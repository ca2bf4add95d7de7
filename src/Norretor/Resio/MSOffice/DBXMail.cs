using System.Collections.Generic;
using FenreTix.Common;

namespace Norretor.Resio.MSOffice
{
    /// <summary>
    /// OutlookExpress のメール情報
    /// </summary>
    class DBXMail
    {
        // 検出予定データのセグメント
        internal List<KeyValuePair<int, int>> Segments = new List<KeyValuePair<int, int>>();
    }
}
