/*
 * Carries a backup failure and, when given, its BackupResultStatus; the message-only and
 * parameterless constructors leave Status at the enum's default, and callers can still set it
 * later.
 */
using FenreTix.Constant;
using System;

namespace FenreTix.Backup
{
    public class ClientBackupException : Exception
    {
        public ClientBackupException() {}

        public ClientBackupException(string message) : base(message) { }

        public ClientBackupException(string message, EnumConst.BackupResultStatus status) : base(message) { Status = status; }

        public ClientBackupException(string message, EnumConst.BackupResultStatus status, Exception inner) : base(message, inner) { Status = status; }

        public EnumConst.BackupResultStatus Status { get; set; }
    }

}
