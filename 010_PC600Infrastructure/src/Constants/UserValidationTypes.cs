/*
 * Validation method bit flags PIN 1, ProxBadge 2, Fingerprint 4 and FaceRecognition 8, with
 * aliases and None 0.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum UserValidationTypes
    {
        PIN = 0x01,
        ProxBadge = 0x02,
        Fingerprint = 0x04,
        FaceRecognition = 0x08,
        Badge = ProxBadge,
        BadgeOnly = ProxBadge,
        BadgeNumber = ProxBadge,
        PINOnly = PIN,
        EmployeeNumber = PIN,
        FingerprintOnly = Fingerprint,
        /// <summary>
        /// Combined value: ProxBadge | Fingerprint = 2 | 4 = 6.
        /// </summary>
        BadgeFingerprint = ProxBadge | Fingerprint,
        None = 0,
        Pin = PIN,
        PINNumber = PIN,
        Cards = ProxBadge,
        FingerPrint = Fingerprint
    }
}
