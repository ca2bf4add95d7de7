using System;
using System.IO;

namespace FenreTix.Common
{
    [Serializable()]    //  바이너리 파일 출력을 위하여 클래스에 Serializable을 추가해줍니다.
    public class SettingsManager
    {
        /// <summary> 작업 폴더에대한 path를 정의합니다.
        ///  - 본 설정 파일의 경로입니다.
        ///  - Application.UserAppDataPath 폴더를 사용하여 사용자별로 설정할 수 있도록 합니다.
        /// </summary>
        private static string pathWorkFolder = System.Windows.Forms.Application.UserAppDataPath + @"\work_folder.xml";

        /// <summary>
        /// BinaryFormatter stores this field, while XmlSerializer goes through the public
        /// WorkFolder property and its setter.
        /// </summary>
        private string _workFolder;
        
        [NonSerialized()]   //  싱글톤 리턴 변수는 출력하지 않고 제외합니다.
        static SettingsManager _instance;

        /// <summary>  출력하지 않는 싱글톤  </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static SettingsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SettingsManager();
                }
                return _instance;
            }
            
            // The loaders replace the instance, so references held from earlier keep the old
            // object.
            set
            {
                _instance = value;
            }
        }

        #region 작업 폴더 경로에 대한 프로퍼티
        public string WorkFolder
        {
            get
            {
                return getDelimiterAdd(_workFolder);
            }
            set
            {
                _workFolder = getDelimiterAdd(value);
            }
        }
        #endregion

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Binary deserialization does
        /// not call it.
        /// </summary>
        public SettingsManager()
        {
            //  XML 파일 처리시 역직렬화를 위한 default 생성자이므로 기본 초기화만 수행하도록 합니다.
            _workFolder = "";
        }

        #region XML 파일을 저장, 로드
        /// <summary>
        /// XML 파일로 저장된 작업 폴더 설정 파일을 로드하여 읽어옵니다.
        /// </summary>
        public static void LoadFromXmlFile()
        {
            //  파일 입력 스트림 생성
            // 파일을 직접 UTF-8으로 받아들이도록 합니다. 이렇게 하는 경우 XmlSerialzie의 파일 저장시에 encoding을
            // UTF-8로 설정해줘야 합니다.
            System.IO.StreamReader reader = new System.IO.StreamReader(pathWorkFolder, new System.Text.UTF8Encoding(false));

            // 입력받는 XML 리더 생성
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(SettingsManager));

            // XML 읽기
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
            // A DOCTYPE in the file makes the reader throw, and with no resolver no external
            // resource is fetched.
            readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            object loadObject;
            try
            {
                loadObject = s.Deserialize(System.Xml.XmlReader.Create(reader, readerSettings));
            }
            finally
            {
                reader.Close();
            }

            // 읽은 XML 정보를 인스턴스에 등록하여 사용 가능하도록 합니다.
            SettingsManager.Instance = (SettingsManager)loadObject;
        }

        /// <summary>
        /// XML 파일로 작업 폴더에 대한 경로 설정을 저장합니다.
        /// </summary>
        public static void SaveToXmlFile()
        {
            // This is UTF-8 without a BOM, matching the reader in LoadFromXmlFile. The existing
            // file is overwritten.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(pathWorkFolder, false, new System.Text.UTF8Encoding(false));
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(SettingsManager));

            // XML 출력
            s.Serialize(writer, SettingsManager.Instance);
            writer.Close();
        }
        #endregion

        #region Binary 파일을 저장, 로드
        /// <summary>
        /// Binary 파일로 저장된 작업 폴더 설정 파일을 로드하여 읽어옵니다.
        /// </summary>
        public static void LoadFromBinaryFile()
        {
            //  파일 입력 스트림 생성
            System.IO.FileStream stream = new System.IO.FileStream(pathWorkFolder, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            // 입력받는 Binary 리더 생성
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The binder must be set before Deserialize so it is consulted for every type in the
            // stream.
            f.Binder = new SettingsTypeBinder();

            // Binary 읽기
            object loadObject;
            try
            {
                loadObject = f.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }

            // 읽은 Binary 정보를 인스턴스에 등록하여 사용 가능하도록 합니다.
            SettingsManager.Instance = (SettingsManager)loadObject;
        }

        /// <summary>
        /// Binary 파일로 작업 폴더에 대한 경로 설정을 저장합니다.
        /// </summary>
        public static void SaveToBinaryFile()
        {
            // The XML and binary formats share one path, so a file saved in one format must be
            // loaded with the same format.
            System.IO.FileStream stream = new System.IO.FileStream(pathWorkFolder, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            // Binary 출력
            f.Serialize(stream, SettingsManager.Instance);
            stream.Close();
        }

        /// <summary>
        /// Binary 파일 로드시 SettingsManager 형식만 허용합니다.
        /// </summary>
        private sealed class SettingsTypeBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is compared and the assembly name is ignored, so a stream
                // holding any other type throws instead of being built.
                if (typeName == typeof(SettingsManager).FullName)
                {
                    return typeof(SettingsManager);
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
            }
        }
        #endregion

        /// <summary>
        /// Path 입력 마지막에 역슬래시(\)를 검사하고 없으면 추가해줍니다.
        /// </summary>
        /// <param name="path">Path</param>
        private static string getDelimiterAdd(string path)
        {
            // Path 입력 마지막에 역슬래시(\)를 검사하고 없으면 추가해 줍니다.
            string inputPath = path;

            // A null or empty path is returned unchanged, so WorkFolder stays "" until a non-empty
            // value is set. Only one extra trailing backslash is removed: "C:\test" becomes
            // "C:\test\", and "C:\test\\" becomes "C:\test\".
            if (!String.IsNullOrEmpty(inputPath) && inputPath.Length > 0)
            {
                // input 마지막에 "\" 문자가 하나만 있는지 확인하고 없으면 추가, 2개 있으면 1개로 변경해 줍니다.
                if (inputPath.Substring(inputPath.Length - 1, 1).Equals("\\") == false)
                {
                    inputPath += "\\";
                }
                else if (inputPath.EndsWith("\\\\"))
                {
                    inputPath = inputPath.Substring(0, inputPath.Length - 1);   // 마지막 글자 잘라내기 (ex> "C:\test\\" -> "C:\test\")
                }
            }

            return inputPath;
        }

    }
}
