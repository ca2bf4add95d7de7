/*
 * Describes one backed-up item: its location, Type (TypeFolder or TypeFile), size and timestamps,
 * plus mail fields for sender, destinations, subject, body and attachments. Each of those five
 * mail text fields runs through ReplaceForCSVStr when assigned, so its getter returns the
 * converted text rather than the raw input. All other properties store values unchanged, and Hash
 * and the error fields have no logic here.
 */
using System;
using FenreTix.Common;

namespace FenreTix.Backup
{
    public class ObjectInfo
    {
        public const int TypeFolder = 0;
        public const int TypeFile = 1;

        /// <summary>
        /// Status defaults to 0, which is not this value, so a new record counts as unmodified
        /// until Status is set to 1.
        /// </summary>
        public const int StatusModified = 1;

        public string TargetNo { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string FullPath
        {
            // Joins with a backslash, e.g. Path "C:\data" and Name "a.txt" give "C:\data\a.txt";
            // an empty Path yields "\a.txt".
            get { return Path + "\\" + Name; }
        }
        public int Type { get; set; }
        public long Size { get; set; }
        public DateTime LastModified { get; set; }
        public int Status { get; set; }

        private string _sender;
        public string Sender
        {
            get { return _sender; }
            set
            {
                _sender = value.ReplaceForCSVStr();
            }
        }

        private string _destinations;
        public string Destinations
        {
            get { return _destinations; }
            set
            {
                _destinations = value.ReplaceForCSVStr();
            }
        }

        private string _subject;
        public string Subject
        {
            get { return _subject; }
            set
            {
                _subject = value.ReplaceForCSVStr();
            }
        }

        private string _body;
        public string Body
        {
            get { return _body; }
            set
            {
                _body = value.ReplaceForCSVStr();
            }
        }

        public DateTime Date { get; set; }

        private string _attachments;
        public string Attachments
        {
            get { return _attachments; }
            set
            {
                _attachments = value.ReplaceForCSVStr();
            }
        }

        public string Hash { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorTrace { get; set; }
    }
}
