/*
 * Two-way synchronisation of fingerprint records between a local store and a remote store, working
 * on the in-memory LocalFingers array. ProcessServerFingers groups server records by employee and
 * resolves each group's primary and secondary finger by comparing the server's LastUpdateDateTime
 * with the local StoredOn. ProcessLocalFingers first trims duplicate local fingers, then pushes
 * changed or never-sent fingers to the server. CleanUpLocalFingers deletes every flagged row.
 * DateTime.MaxValue in StoredOn marks a finger as handled, so it is neither compared again nor
 * pushed. Primaries inserted from the server are recorded in a set that stops promotion in
 * ReconcileLocalFingers, so server processing should run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;

namespace PC600.Infrastructure.Logic
{
    public class CTFingerSyncProcessor
    {
        private IDataService LocalStore { get; set; }
        private IDataService RemoteStore { get; set; }
        private ILogService LogService { get; set; }
        private IFingerprintFMD[] LocalFingers { get; set; }
        private DateTime SyncTime { get; set; }
        /// <summary>
        /// Employee IDs that got a primary finger inserted from the server during this instance's
        /// lifetime; it is only ever added to and is read by ReconcileLocalFingers to skip
        /// promoting a local secondary.
        /// </summary>
        private readonly HashSet<int> insertedPrimaryEmployees = new HashSet<int>();

        public CTFingerSyncProcessor(DateTime inSyncTime, IDataService inLocalStore, IDataService inRemoteStore, ILogService inLogService, IFingerprintFMD[] inLocalFingers)
        {
            LocalStore = inLocalStore;
            RemoteStore = inRemoteStore;
            LocalFingers = inLocalFingers;
            LogService = inLogService;
            SyncTime = inSyncTime;
        }

        public bool ProcessServerFingers(Boolean IncludeAllFingers, out Boolean InsertedFingers)
        {
            Boolean success = false;
            InsertedFingers = false;
            try
            {
                // A null or empty result still ends with success true and InsertedFingers false.
                var hostFingers = RemoteStore.FetchServerFingerPrintFMDs(IncludeAllFingers);
                if ((hostFingers != null) && (hostFingers.Length > 0))
                {
                    var groupedByEmployee = hostFingers.GroupBy(x=>x.EmployeeID);

                    foreach (var employeeGroup in groupedByEmployee)
                    {
                        this.ProcessEmployeeGroup(employeeGroup);
                    }

                    // Set whenever the server returned any rows, even if every comparison below
                    // left the local data unchanged.
                    InsertedFingers = true;
                }

                success = true;
            }
            catch (Exception ex)
            {
                if (LogService != null)
                {
                    LogService.Log(LogZone.OutputFramework, "Failed to sync fps from server: " + ex.Message);
                }
            }
            return success;
        }

        private void ProcessEmployeeGroup(IGrouping<int, IFingerprintFMD> Fingers)
        {
            // Deletions are applied first so the lookups below, which filter on IsDeleted, no
            // longer pick up the fingers just removed.
            foreach (var deletedFinger in Fingers.Where(x => x.IsDeleted))
			{
                RemoveFinger(deletedFinger);
			}

            var hostPrimary = Fingers.FirstOrDefault(x => !x.IsDeleted && x.IsPrimary);
            var hostSecondary = Fingers.FirstOrDefault(x => !x.IsDeleted && !x.IsPrimary);
            // A local finger matches the host primary either by its primary flag or by sharing the
            // host primary's GUID, so a local secondary with that GUID can be chosen here.
            var localPrimary = LocalFingers.FirstOrDefault(x => x.EmployeeID == Fingers.Key && !x.IsDeleted && (x.IsPrimary || (hostPrimary != null && x.GUID == hostPrimary.GUID)));
            var localSecondary = LocalFingers.FirstOrDefault(x => x.EmployeeID == Fingers.Key && !x.IsDeleted && (!x.IsPrimary || (hostSecondary != null && x.GUID == hostSecondary.GUID)));

            Boolean primarysuccess = UpdatePairFromServer(hostPrimary, localPrimary);
            // primarysuccess is only true when hostPrimary is non-null, so the FingerID access is
            // safe; a local secondary on the same finger as the new primary is dropped as a
            // duplicate.
            if ((localSecondary != null) && (primarysuccess) && (localSecondary.FingerID == hostPrimary.FingerID))
            {
                this.MarkFingerAsDeleted(localSecondary);
            }

            if (hostSecondary != null)
            {
                // Example: a local secondary stored at 09:00 against a host secondary updated at
                // 10:00 is replaced. A secondary deleted on the line above counts as missing; its
                // StoredOn is now MaxValue, so UpdatePairFromServer inserts the host copy.
                if ((localSecondary != null && localSecondary.StoredOn < hostSecondary.LastUpdateDateTime) ||
                    (localSecondary == null || localSecondary.IsDeleted))
                {
                    UpdatePairFromServer(hostSecondary, localSecondary);
                }
            }
        }

        /// <summary>
        /// Returns true only when the host finger was inserted or applied; a null host finger, or a
        /// local copy that is not older, changes nothing.
        /// </summary>
        private Boolean UpdatePairFromServer(IFingerprintFMD HostFinger, IFingerprintFMD LocalFinger)
        {
            Boolean success = false;
            if (HostFinger != null)
            {
                // A local finger whose StoredOn is MaxValue is treated like no local finger, and
                // the host copy is inserted.
                if ((LocalFinger != null) && (LocalFinger.StoredOn < DateTime.MaxValue))
                {
                    if (HostFinger.LastUpdateDateTime > LocalFinger.StoredOn)
                    {
                        if (LocalFinger.GUID != HostFinger.GUID)
                        {
                            this.MarkFingerAsDeleted(LocalFinger);
                            // A finger never sent (SentToHost MinValue) gets MaxValue so
                            // ProcessLocalFingers does not push the replaced finger to the server.
                            if (LocalFinger.SentToHost == DateTime.MinValue)
                            {
                                LocalFinger.SentToHost = DateTime.MaxValue;
                            }

                            InsertHostFinger(HostFinger);
                        }
                        else
                        {
                            UpdateFinger(HostFinger);
                            // With the same GUID the host data is written to the store, and the
                            // local object is marked MaxValue so it is not sent back in
                            // ProcessLocalFingers.
                            LocalFinger.StoredOn = DateTime.MaxValue;
                            LocalFinger.SentToHost = DateTime.MaxValue;
                        }

                        success = true;
                    }
                }
                else
                {
                    InsertHostFinger(HostFinger);
                    success = true;
                }
            }

            return success;
        }

        private void InsertHostFinger(IFingerprintFMD HostFinger)
        {
            // The new row is keyed by the host's employee ID and GUID and stamped with this run's
            // SyncTime.
            LocalStore.AddFingerprintFMDRow(new EntityIdentifier(HostFinger.EmployeeID, HostFinger.GUID), HostFinger.SavedIndex, HostFinger.FingerID, HostFinger.FMDString, SyncTime, HostFinger.GUID);
            if (HostFinger.IsPrimary)
            {
                insertedPrimaryEmployees.Add(HostFinger.EmployeeID);
            }
        }

        private void UpdateFinger(IFingerprintFMD Finger)
        {
            // StoredOn is stamped with the run's SyncTime before the write, and the stamp is seen
            // by later comparisons in the same run.
            Finger.StoredOn = this.SyncTime;
            this.LocalStore.UpdateFingerprintFMD(Finger, false);
        }

        private void RemoveFinger(IFingerprintFMD finger)
        {
            // Matches by finger and employee, not by GUID, and only copies older than the server
            // deletion: a local copy stored at 09:00 is removed by a deletion at 10:00, one stored
            // at 11:00 is kept. Already-marked fingers (MaxValue) never match.
            var removed = LocalFingers.Where(x => x.FingerID == finger.FingerID && x.EmployeeID == finger.EmployeeID && x.StoredOn < finger.LastUpdateDateTime);

            foreach (var x in removed)
            {
                MarkFingerAsDeleted(x);
            }
        }

        private void MarkFingerAsDeleted(IFingerprintFMD Finger)
        {
            Finger.IsDeleted = true;
            Finger.StoredOn = DateTime.MaxValue;
        }

        /// <summary>
        /// Unassigned fingers stay in memory but are excluded from the push and removed by
        /// CleanUpLocalFingers.
        /// </summary>
        private void MarkFingerAsUnassigned(IFingerprintFMD Finger)
        {
            Finger.IsUnassigned = true;
            Finger.StoredOn = DateTime.MaxValue;
        }

        public bool RemoveUnassignedEmployeeFingers(IFingerprintFMD[] Fingers, IEmployee[] Assigned)
        {
            bool processedOk = false;

            try
            {
                foreach (var finger in Fingers)
                {
                    // Each finger is looked up linearly in Assigned; a finger whose employee is
                    // absent is flagged, and an empty Assigned flags them all.
                    var employee = Assigned.FirstOrDefault(x => x.EmployeeID == finger.EmployeeID);

                    if (employee == null)
                    {
                        MarkFingerAsUnassigned(finger);
                    }
				}

                processedOk = true;
            }
            catch (Exception ex)
            {
                if (LogService != null)
                {
                    LogService.Log(LogZone.OutputFramework, "Failed to unassign fps: " + ex.Message);
                }
            }

            return processedOk;
        }

        public bool ProcessLocalFingers(DateTime LastSyncTime)
        {
            bool processedOk = false;

            try
            {
                ReconcileLocalFingers();

                // Picks assigned fingers changed after LastSyncTime but not marked MaxValue, plus
                // any never sent. Example: with LastSyncTime 08:00, a finger stored at 09:00 is
                // sent and one stored at 07:00 is not, unless its SentToHost is still MinValue.
                var localFingers = LocalFingers.Where(x => (!x.IsUnassigned && ((x.StoredOn < DateTime.MaxValue && x.StoredOn > LastSyncTime) || x.SentToHost == DateTime.MinValue))).ToArray();

                if (localFingers.Length > 0)
                {
                    // If the server rejects the batch, the fingers are left unstamped and the
                    // method returns false, so the next run selects them again.
                    if (this.RemoteStore.UpdateServerFingerPrintFMDs(SyncTime, localFingers))
                    {
                        foreach (var finger in localFingers)
                        {
                            // UpdateFinger also sets StoredOn to SyncTime; since the filter uses a
                            // strict greater-than, a later run with LastSyncTime equal to this
                            // SyncTime skips them.
                            finger.SentToHost = SyncTime;
                            UpdateFinger(finger);
                        }

                        processedOk = true;
                    }
                }
                else
                {
                    processedOk = true;
                }
            }
            catch (Exception ex)
            {
                if (LogService != null)
                {
                    LogService.Log(LogZone.OutputFramework, "Failed to sync fps to server: " + ex.Message);
                }
            }

            return processedOk;
        }

        private void ReconcileLocalFingers()
        {
            foreach (var employeeGroup in LocalFingers.GroupBy(x=>x.EmployeeID))
            {
                // Both lists are ordered newest first, so First and Skip(1) below keep the most
                // recently stored finger.
                var primaries = employeeGroup.Where(x => x.IsPrimary && !x.IsDeleted).OrderByDescending(x => x.StoredOn);
                var secondaries = employeeGroup.Where(x => !x.IsPrimary && !x.IsDeleted).OrderByDescending(x => x.StoredOn);

                // With no primary left and none inserted from the server, the newest secondary is
                // promoted by setting SavedIndex 0 and the older secondaries are deleted. For
                // example, secondaries stored at 10:00 and 09:00 keep 10:00 and delete 09:00.
                if ((primaries.Count() == 0) && (secondaries.Count() > 0) && !insertedPrimaryEmployees.Contains(employeeGroup.Key))
                {
                    var good = secondaries.First();

                    good.SavedIndex = 0;
                    good.StoredOn = this.SyncTime;
                    this.LocalStore.UpdateFingerprintFMD(good);
                    foreach (var oldfinger in secondaries.Skip(1))
                    {
                        MarkFingerAsDeleted(oldfinger);
                    }
                }
                else
                {
                    // Only the newest primary is kept; every older one is marked deleted but stays
                    // in the array until cleanup.
                    if (primaries.Count() > 1)
                    {
                        foreach (var oldfinger in primaries.Skip(1))
                        {
                            MarkFingerAsDeleted(oldfinger);
                        }
                    }

                    if (secondaries.Count() > 1)
                    {
                        foreach (var oldfinger in secondaries.Skip(1))
                        {
                            MarkFingerAsDeleted(oldfinger);
                        }

                    }
                }
            }
        }

        public void  CleanUpLocalFingers()
        {
            // Removes from the local store every finger flagged during server, local or unassigned
            // processing, so it belongs after those steps.
            foreach (var finger in LocalFingers.Where(x=>x.IsDeleted || x.IsUnassigned))
            {
                this.LocalStore.DeleteFingerprintFMD(finger);
            }
        }
    }
}
