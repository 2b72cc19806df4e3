/*
 * Reconciles face templates between a local store and a remote server in one sync cycle, stamping
 * everything it writes with the single SyncTime given at construction. ProcessServerFaces applies
 * server templates to the local store, matching them to the in-memory LocalFaceTemplates snapshot
 * by EmployeeID. ProcessLocalFaces trims each employee down to one template and uploads what
 * changed since the last sync. The mark helpers only set flags and StoredOn on the in-memory
 * objects. Those marks reach the store when CleanUpLocalFaces deletes every template flagged
 * deleted or unassigned, so it must run after the marking calls.
 */
using PC600.DAL.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using PC600.Infrastructure.Logic;
using PC600.DAL;
using System.Data;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Logic
{
    /// <summary>
    /// Sync Processor for Face Id Templates
    /// </summary>
    public class CTFaceSyncProcessor
    {
        private IDataService LocalStore { get; set; }
        private IDataService RemoteStore { get; set; }
        private ILogService LogService { get; set; }
        /// <summary>
        /// Snapshot of local templates that every lookup and mark in this class works on; the mark
        /// helpers change these objects without writing them to LocalStore.
        /// </summary>
        private IFaceIdTemplate[] LocalFaceTemplates { get; set; }
        /// <summary>
        /// Written as StoredOn or SentToHost on every template inserted, updated or uploaded in
        /// this cycle.
        /// </summary>
        private DateTime SyncTime { get; set; }

        public CTFaceSyncProcessor(DateTime inSyncTime, IDataService inLocalStore, IDataService inRemoteStore, ILogService inLogService, IFaceIdTemplate[] inFaceTemplates)
        {
            LocalStore = inLocalStore;
            RemoteStore = inRemoteStore;
            LocalFaceTemplates = inFaceTemplates;
            LogService = inLogService;
            SyncTime = inSyncTime;
        }

        /// <summary>
        /// Download mobile faces that need to be considered in this sync cycle.
        /// </summary>
        public bool ProcessServerFaces(bool IncludeAllFaces, bool FilterLockedFaces, out bool InsertedFaces)
        {
            bool isSuccess = false;
            InsertedFaces = false;
            try
            {
                // A null or empty result skips the loop and still counts as success, leaving
                // InsertedFaces false.
                IFaceIdTemplate[] remoteFaces = RemoteStore.FetchServerFaceTemplates(IncludeAllFaces);

                if (remoteFaces != null && remoteFaces.Length > 0)
                {
                    IFaceIdTemplate localFace;
                    foreach (IFaceIdTemplate remoteFace in remoteFaces)
                    {
                        // Only the first local template with the same EmployeeID is compared, so
                        // later duplicates for that employee are ignored here.
                        localFace = LocalFaceTemplates.FirstOrDefault(x => x.EmployeeID == remoteFace.EmployeeID);
                        if (localFace != null)
                        {
                            // A locked local face is left as it is unless FilterLockedFaces is
                            // true; the only change it can get is a delete, and only when the
                            // server copy is both locked and deleted.
                            if (localFace.IsLocked && FilterLockedFaces == false)
                            {
                                if (remoteFace.IsLocked && remoteFace.IsDeleted)
                                    MarkFaceAsDeleted(localFace);
                                continue;
                            }
                            // A live server face overwrites the local record whatever its GUID.
                            if (!remoteFace.IsDeleted)
                            {
                                UpdateFace(remoteFace);
                            }
                            else if (remoteFace.IsDeleted && remoteFace.GUID == localFace.GUID)
                            {
                                MarkFaceAsDeleted(localFace);
                            }
                        }
                        else if (!remoteFace.IsDeleted)
                        {
                            InsertHostFace(remoteFace);
                        }
                    }
                    // Set whenever the server returned any faces, even if none of them led to an
                    // insert.
                    InsertedFaces = true;
                }
                isSuccess = true;
            }
            catch (Exception ex)
            {
                // On any exception, faces already written stay written, isSuccess stays false and
                // the error is only logged.
                if (LogService != null)
                    LogService.Log(LogZone.Sync | LogZone.Error, "Failed to sync faces from server: " + ex.Message);
            }
            return isSuccess;
        }

        private void InsertHostFace(IFaceIdTemplate HostFace)
        {
			// Stamped as already sent so the ProcessLocalFaces filter does not select it through
			// its never-sent branch.
			HostFace.SentToHost = SyncTime;
            LocalStore.AddFaceIdTemplate(HostFace);
        }

        private void UpdateFace(IFaceIdTemplate Face)
        {
            // Persists the template with StoredOn set to this sync time.
            Face.StoredOn = SyncTime;
            LocalStore.UpdateFaceIdTemplate(Face, false);
        }

        /// <summary>
        /// Deletes Employee's faces for selective sync
        /// </summary>
        /// <param name="Face"></param>
        private void RemoveFace(IFaceIdTemplate Face)
        {
            // Marks every snapshot template of the same employee stored before the given face's
            // LastUpdateDateTime.
            IEnumerable<IFaceIdTemplate> faces = LocalFaceTemplates.Where(x => x.EmployeeID == Face.EmployeeID && x.StoredOn < Face.LastUpdateDateTime);
            foreach (IFaceIdTemplate face in faces)
                MarkFaceAsDeleted(face);
        }

        private void MarkFaceAsDeleted(IFaceIdTemplate Face)
        {
            Face.IsDeleted = true;
            // DateTime.MaxValue sorts these faces first in ReconcileLocalFaces and keeps them out
            // of the changed-since-last-sync branch of the upload filter.
            Face.StoredOn = DateTime.MaxValue;
        }

        private void MarkFaceAsUnassigned(IFaceIdTemplate Face)
        {
            Face.IsUnassigned = true;
            Face.StoredOn = DateTime.MaxValue;
        }

        public bool RemoveUnassignedEmployeeFaces(IFaceIdTemplate[] Faces, IEmployee[] Assigned)
        {
            bool isSuccess = false;
            try
            {
               List<IFaceIdTemplate> fSet = new List<IFaceIdTemplate>(Faces);
               IEmployee assigned;
                foreach (IFaceIdTemplate face in Faces)
                {
                    // Faces whose EmployeeID is missing from Assigned are only marked here;
                    // CleanUpLocalFaces removes them from the store.
                    assigned = Assigned.FirstOrDefault(x => x.EmployeeID == face.EmployeeID);
                    if (assigned == null)
                        MarkFaceAsUnassigned(face);
                }
                isSuccess = true;
            }
            catch (Exception ex)
            {
                if (LogService != null)
                    LogService.Log(LogZone.Sync | LogZone.Error, "Failed to unassign faces: " + ex.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// Upload mobile faces that need to be considered as part of the sync cycle.
        /// </summary>
        public bool ProcessLocalFaces(DateTime LastSyncTime)
        {
            bool isSuccess = false;
            try
            {
                // Runs first so that all but one template per employee carry the deleted mark and
                // MaxValue StoredOn, which keeps them out of the upload filter.
                ReconcileLocalFaces();
                IFaceIdTemplate[] templates = FilterTemplatesForServer(LocalFaceTemplates, LastSyncTime);
                if (templates.Length > 0)
                {
                    // If the server rejects the batch, nothing is stamped and the method returns
                    // false.
                    if (RemoteStore.UpdateServerFaceTemplates(SyncTime, templates))
                    {
                        foreach (IFaceIdTemplate template in templates)
                        {
							// Stamped before UpdateFace, so SentToHost is persisted together with
							// the new StoredOn.
							template.SentToHost = SyncTime;
                            UpdateFace(template);
                        }

                        isSuccess = true;
                    }
                }
                else
                {
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                if (LogService != null)
                    LogService.Log(LogZone.Sync | LogZone.Error, "Failed to sync faces to server: " + ex.Message);
            }
            return isSuccess;
        }

        private IFaceIdTemplate[] FilterTemplatesForServer(IFaceIdTemplate[] Faces, DateTime LastSyncTime)
        {
            List<IFaceIdTemplate> ret = new List<IFaceIdTemplate>();

            if (Faces != null)
            {
                // Filters LocalFaceTemplates rather than the Faces argument, which only guards
                // against null. Selects templates changed since the last sync and never marked for
                // purge, plus any never sent to the host that are not deleted.
                IFaceIdTemplate[] localFaces = LocalFaceTemplates.Where(x => (x.StoredOn < DateTime.MaxValue && x.StoredOn > LastSyncTime) 
					|| (x.SentToHost == DateTime.MinValue && !x.IsDeleted)).ToArray();
                if (localFaces.Any())
                {
                    var templates = from template in localFaces
                                    group template by template.EmployeeID into employeegroup
                                    select employeegroup;

                    foreach (var employeeGroup in templates)
                    {
                        if (employeeGroup.Count() > 1)
                        {
                            // Keeps only the latest StoredOn per employee; for example, templates
                            // stored at 10:00 and 11:00 for one employee send just the 11:00 one.
                            ret.Add(employeeGroup.OrderByDescending(x => x.StoredOn).First());
                            continue;
                        }

                        ret.Add(employeeGroup.First());
                    }
                }
            }
            return ret.ToArray();
        }

        private void ReconcileLocalFaces()
        {
            var templates = from template in LocalFaceTemplates
                            group template by template.EmployeeID into employeegroup
                            select employeegroup;

            IEnumerable<IFaceIdTemplate> duplicates;
            foreach (var employeeGroup in templates)
            {
                // Ordered newest first, so Skip(1) marks every template except the one with the
                // latest StoredOn; a face already marked, holding MaxValue, sorts first and is the
                // one kept.
                duplicates = employeeGroup.OrderByDescending(x => x.StoredOn);
                if (duplicates.Count() > 1)
                {
                    foreach (IFaceIdTemplate face in duplicates.Skip(1))
                        MarkFaceAsDeleted(face);
                }
            }
        }

		public void CleanUpLocalFaces()
        {
            List<IFaceIdTemplate> ret = new List<IFaceIdTemplate>();
            // Each template flagged unassigned or deleted is removed from LocalStore.
            foreach (IFaceIdTemplate face in LocalFaceTemplates.Where(x => x.IsUnassigned || x.IsDeleted))
                LocalStore.DeleteFaceIdTemplate(face);


            // The snapshot drops deleted faces but keeps those that are only unassigned, even
            // though they were removed from the store.
            ret.AddRange(LocalFaceTemplates.Where(x => x.IsDeleted == false));
            LocalFaceTemplates = ret.ToArray();
        }
	}
}
