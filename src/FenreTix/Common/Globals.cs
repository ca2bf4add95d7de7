namespace FenreTix.Common
{
    /// <summary>
    /// アプリケーション全体の状態（シングルトン）
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Created once on first use of the class; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly Globals instance = new Globals();

        public static Globals Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// メッセンジャーをまだ開いていない
        /// </summary>
        public bool openNewMesenger = true;

        private Globals()
        {
        }
    }
}
