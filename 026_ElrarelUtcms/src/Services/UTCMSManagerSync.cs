/*
 * Pulls reference data and license records from the remote ManageRequestService through one shared
 * WCF client and writes them into the local ElrarelEntities database with Entity Framework. Most
 * lookup syncs share one pattern: fetch the full remote list, load the whole local table, insert
 * rows whose ids are missing locally, overwrite rows whose Title or IsActive differ, then save and
 * report counts in a text message. The license methods instead page through a remote query by
 * start index, skip ids already imported and save once per page. Every method opens its own
 * context, sends the same stored credentials and reads the client through one property, so the
 * methods share no other state and need no calling order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Web;
using Elrarel.Share;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Share.Extensions;
using System.Data.Entity;
using Elrarel.Monitoring;


namespace Elrarel.Utcms.Services
{
    /// <summary>
    /// Each public method stands alone and returns a ServiceResult. SyncAllProvincesAndCitiesAsync
    /// and SyncAllCarUsagesAsync have no catch, so their exceptions reach the caller as a faulted
    /// task; every other method turns exceptions into an unsuccessful result.
    /// </summary>
    public static class UTCMSManagerSync
    {

        /// <summary>
        /// Read from SystemSettings once, when the type is initialized, and sent with every remote
        /// call; nothing in this class assigns these fields again.
        /// </summary>
        private static string username = SystemSettings.UTCMS_UserName;
        private static string password = SystemSettings.UTCMS_Password;
        /// <summary>
        /// Backing field for the shared client. It starts as a new client and is passed by
        /// reference to the renewal helper, so the instance stored here can be replaced while the
        /// class is in use.
        /// </summary>
        private static  Elrarel.Utcms.ManageRequestService.ManageRequestServiceClient managerRequestServiceInstance = new ManageRequestServiceClient();
        /// <summary>
        /// Every remote call reads the client through this property rather than the field. Each
        /// read passes the field by reference, together with a factory that builds a new client, to
        /// FaultedClients.Renew and returns what that helper yields. Because the field is static,
        /// all concurrent syncs share one client instance.
        /// </summary>
        private static  Elrarel.Utcms.ManageRequestService.ManageRequestServiceClient managerRequestService => FaultedClients.Renew(ref managerRequestServiceInstance, () => new ManageRequestServiceClient());



        /// <summary>
        /// Syncs the physical-condition lookup. Trace: remote ids {1,2,3}; local ids {1,2}, and id
        /// 2 has a different Title. Id 3 goes to mustBeInserted, id 2 to mustBeUpdate, and id 1 is
        /// left untouched. Local rows missing from the remote list are never deleted or
        /// deactivated. Updates are saved before inserts, in two separate SaveChangesAsync calls,
        /// so a failure in the insert save leaves the updates already committed.
        /// </summary>
        public static async Task<ServiceResult> SyncAllPhysicalCondationAsync()
        {
            try
            {
                using (ElrarelEntities db = new ElrarelEntities())
                {


                    // ObjList is used straight from the response. A null list makes the Where
                    // below throw, and the call ends in the catch block with nothing saved.
                    var allPhysicalConditionList = (await managerRequestService.GetAllPhysicalConditionListAsync(username, password)).ObjList;

                    // The whole local table is materialized and tracked by this context, so the
                    // loop below can edit these same objects and save them without another query.
                    var allExistPhysicalCondition = await db.PhysicalConditions.ToListAsync();

                    // Remote records whose id is absent from the local ids.
                    // PhysicalConditionId.Value throws InvalidOperationException when a remote id
                    // is null, which also ends in the catch.
                    var mustBeInserted = allPhysicalConditionList.Where(x => !allExistPhysicalCondition.Select(p => p.PhysicalConditionId).Contains(x.PhysicalConditionId.Value)).ToList();


                    // Collects the new entities so they can be added with one AddRange and
                    // committed in a single save.
                    List<PhysicalConditions> PhysicalCondations = new List<PhysicalConditions>();



                    // The inner join keeps only ids present on both sides. The filter keeps pairs
                    // whose IsActive or Title differ, and the projection keeps the remote record,
                    // which supplies the new values. Example: local (5, "A", active) against
                    // remote (5, "A", inactive) qualifies; an identical pair drops out, so
                    // unchanged rows are never written.
                    var mustBeUpdate = allExistPhysicalCondition.Join(allPhysicalConditionList, existRecords => existRecords.PhysicalConditionId, newRecords => newRecords.PhysicalConditionId.Value, (existRecords, newRecords) => new { existRecords, newRecords }).Where(e => ((e.existRecords.IsActive != e.newRecords.IsActive) || e.existRecords.Title != e.newRecords.Title)).Select(e => e.newRecords).ToList();

                    // For each changed remote record, scans every tracked local row and copies the
                    // two fields onto the row with the same id; the join above ensures a match
                    // exists.
                    mustBeUpdate.ForEach(item => allExistPhysicalCondition.ForEach(x =>
                    {
                        if (x.PhysicalConditionId == item.PhysicalConditionId)
                        {
                            x.IsActive = item.IsActive;
                            x.Title = item.Title;
                            // Setting the state to Modified makes Entity Framework write all
                            // mapped columns of the row, not only the two that changed.
                            db.Entry(x).State = EntityState.Modified;
                        }
                    }));

                    // Summary text built across both phases. The update branch assigns rather than
                    // appends, which gives the same result because the text is still empty at that
                    // point.
                    string msg = "";

                    // The update save runs only when something changed, so an unchanged table
                    // costs no database write in this phase.
                    if (mustBeUpdate.Count > 0)
                    {
                        // SaveChangesAsync returns the number of rows written; zero is reported in
                        // the message as a failed update of mustBeUpdate.Count rows, not thrown.
                        int updatedState = await db.SaveChangesAsync();
                        if (updatedState > 0)
                        {
                            msg = $" تعداد {updatedState.ToString()} رکورد بروز رسانی شد .";
                        }
                        else
                            msg = msg + $"\t متاسفانه بروز رسانی  تعداد : {mustBeUpdate.Count.ToString()} . رکورد با مشکل مواجه شد ";
                    }
                    // Builds a local entity from each missing remote record, copying the unwrapped
                    // id, IsActive and Title.
                    foreach (var item in mustBeInserted)
                    {
                        PhysicalCondations.Add(new Elrarel.Web.DAL.PhysicalConditions()
                        {
                            PhysicalConditionId = item.PhysicalConditionId.Value,
                            IsActive = item.IsActive,
                            Title = item.Title
                        });
                    }


                    // With nothing to insert, the message says no new rows were found and the
                    // second save is skipped.
                    if (PhysicalCondations.Count > 0)
                    {
                        db.PhysicalConditions.AddRange(PhysicalCondations);
                        int saveResult = await db.SaveChangesAsync();
                        if (saveResult > 0)
                        {
                            msg = msg + $"\tتعداد : {saveResult.ToString()} رکورد جدید درج شد ";
                        }
                        else
                            msg = msg + $"\t متاسفانه درج تعداد : {PhysicalCondations.Count.ToString()}. رکورد جدید با مشکل مواجه شد ";
                    }
                    else
                    {
                        msg += "\tرکورد جدید یافت نشد";
                    }
                    // Reached whether or not any save wrote rows: a zero-row save still yields a
                    // successful result, and only its message carries the failure text.
                    return ServiceResult.GetSuccessful(msg);
                }
            }
            catch (Exception ex)
            {

                // Inside a web request the exception is logged through ElmahLog and the caller
                // gets a fixed generic message. Outside one, as in a background job, nothing is
                // logged here and the raw exception message is returned instead.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        /// <summary>
        /// Same compare-and-merge flow as the physical-condition sync, applied to the
        /// education-degree lookup keyed by EducationDegreeId. Remote rows drive inserts and field
        /// updates; local rows absent remotely stay as they are.
        /// </summary>
        public static async Task<ServiceResult> SyncAllEducationDegreeAsync()
        {
            try
            {

                using (ElrarelEntities db = new ElrarelEntities())
                {


                    // Full remote list, fetched with the stored credentials.
                    var allEducationDegree = (await managerRequestService.GetAllEducationDegreeListAsync(username, password)).ObjList;

                    // Loaded and tracked so changed rows can be edited in place and saved.
                    var allExistEducationDegree = await db.EducationDegrees.ToListAsync();

                    // Missing ids. The nullable remote id is unwrapped, so a null id ends the call
                    // in the catch before any save.
                    var mustBeInserted = allEducationDegree.Where(x => !allExistEducationDegree.Select(e => e.EducationDegreeId).Contains(x.EducationDegreeId.Value)).ToList();


                    // Pending new rows, added below in one batch.
                    List<EducationDegrees> EducationDegrees = new List<EducationDegrees>();



                    // Only Title and IsActive are compared, so a difference in any other column
                    // never triggers an update.
                    var mustBeUpdate = allExistEducationDegree.Join(allEducationDegree, existRecords => existRecords.EducationDegreeId, newRecords => newRecords.EducationDegreeId.Value, (existRecords, newRecords) => new { existRecords, newRecords }).Where(e => ((e.existRecords.IsActive != e.newRecords.IsActive) || e.existRecords.Title != e.newRecords.Title)).Select(e => e.newRecords).ToList();

                    // Copies the remote values onto the tracked row with the same id and marks it
                    // Modified for the save below.
                    mustBeUpdate.ForEach(item => allExistEducationDegree.ForEach(x =>
                    {
                        if (x.EducationDegreeId == item.EducationDegreeId)
                        {
                            x.IsActive = item.IsActive;
                            x.Title = item.Title;
                            db.Entry(x).State = EntityState.Modified;
                        }
                    }));

                    string msg = "";

                    if (mustBeUpdate.Count > 0)
                    {
                        // A zero result is reported as a failed update in the message, not thrown.
                        int updatedState = await db.SaveChangesAsync();
                        if (updatedState > 0)
                        {
                            msg = $" تعداد {updatedState.ToString()} رکورد بروز رسانی شد .";
                        }
                        else
                            msg = msg + $"\t متاسفانه بروز رسانی  تعداد : {mustBeUpdate.Count.ToString()} . رکورد با مشکل مواجه شد ";
                    }
                    foreach (var item in mustBeInserted)
                    {
                        EducationDegrees.Add(new Elrarel.Web.DAL.EducationDegrees()
                        {
                            EducationDegreeId = item.EducationDegreeId.Value,
                            IsActive = item.IsActive,
                            Title = item.Title
                        });
                    }

                    // Inserts are committed in their own save, after the update save has already
                    // run.
                    if (EducationDegrees.Count > 0)
                    {
                        db.EducationDegrees.AddRange(EducationDegrees);
                        int saveResult = await db.SaveChangesAsync();
                        if (saveResult > 0)
                        {
                            msg = msg + $"\tتعداد : {saveResult.ToString()} رکورد جدید درج شد ";
                        }
                        else
                            msg = msg + $"\t متاسفانه درج تعداد : {EducationDegrees.Count.ToString()}. رکورد جدید با مشکل مواجه شد ";
                    }
                    else
                    {
                        msg += "\tرکورد جدید یافت نشد";
                    }
                    // Success is returned even when a save wrote zero rows; the message tells the
                    // cases apart.
                    return ServiceResult.GetSuccessful(msg);
                }
            }
            catch (Exception ex)
            {
                // Web requests are logged and get a generic message; other callers receive the
                // exception text.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }



        /// <summary>
        /// Soldiership-status sync with the same merge flow. Here the insert list is built only
        /// after the update save, which does not change the outcome because the update phase never
        /// reads it.
        /// </summary>
        public static async Task<ServiceResult> SyncAllSoldiershipStatusAsync()
        {
            try
            {

                using (ElrarelEntities db = new ElrarelEntities())
                {

                    // Complete remote status list; the lookup is small enough to fetch in one
                    // call.
                    var allSoldierShipStatus = (await managerRequestService.GetAllSoldiershipStatusListAsync(username, password)).ObjList;

                    // Whole local table, tracked by this context for in-place edits.
                    var allExistSoldierShipStatus = await db.SoldierShipStatuses.ToListAsync();

                    // Remote statuses whose SoldiershipStatusId is not stored locally; a null
                    // remote id throws when unwrapped.
                    var mustBeInserted = allSoldierShipStatus.Where(x => !allExistSoldierShipStatus.Select(s => s.SoldiershipStatusId).Contains(x.SoldiershipStatusId.Value)).ToList();


                    // Joined on id; pairs differing in IsActive or Title yield the remote record.
                    var mustBeUpdate = allExistSoldierShipStatus.Join(allSoldierShipStatus, existRecords => existRecords.SoldiershipStatusId, newRecords => newRecords.SoldiershipStatusId.Value, (existRecords, newRecords) => new { existRecords, newRecords }).Where(e => ((e.existRecords.IsActive != e.newRecords.IsActive) || e.existRecords.Title != e.newRecords.Title)).Select(e => e.newRecords).ToList();

                    // Applies each changed remote value to its tracked local row.
                    mustBeUpdate.ForEach(item => allExistSoldierShipStatus.ForEach(x =>
                    {
                        if (x.SoldiershipStatusId == item.SoldiershipStatusId)
                        {
                            x.IsActive = item.IsActive;
                            x.Title = item.Title;
                            db.Entry(x).State = EntityState.Modified;
                        }
                    }));

                    string msg = "";

                    // Saved only when at least one row differs.
                    if (mustBeUpdate.Count > 0)
                    {
                        int updatedState = await db.SaveChangesAsync();
                        if (updatedState > 0)
                        {
                            msg = $" تعداد {updatedState.ToString()} رکورد بروز رسانی شد .";
                        }
                        else
                            msg = msg + $"\t متاسفانه بروز رسانی  تعداد : {mustBeUpdate.Count.ToString()} . رکورد با مشکل مواجه شد ";
                    }
                    // Entities for the missing ids, created from the unwrapped id, IsActive and
                    // Title.
                    List<SoldierShipStatuses> soldierShipStatus = new List<SoldierShipStatuses>();
                    foreach (var item in mustBeInserted)
                    {
                        soldierShipStatus.Add(new Elrarel.Web.DAL.SoldierShipStatuses()
                        {
                            SoldiershipStatusId = item.SoldiershipStatusId.Value,
                            IsActive = item.IsActive,
                            Title = item.Title
                        });
                    }

                    // One AddRange and one save for every new status; with none, the message notes
                    // that no new row was found.
                    if (soldierShipStatus.Count > 0)
                    {
                        db.SoldierShipStatuses.AddRange(soldierShipStatus);
                        int saveResult = await db.SaveChangesAsync();
                        if (saveResult > 0)
                        {
                            msg = msg + $"\tتعداد : {saveResult.ToString()} رکورد جدید درج شد ";
                        }
                        else
                            msg = msg + $"\t متاسفانه درج تعداد : {soldierShipStatus.Count.ToString()}. رکورد جدید با مشکل مواجه شد ";
                    }
                    else
                    {
                        msg += "\tرکورد جدید یافت نشد";
                    }
                    // Returned as successful even if a save reported zero rows.
                    return ServiceResult.GetSuccessful(msg);
                }
            }
            catch (Exception ex)
            {
                // Logged only inside a web request; otherwise the raw exception message is
                // returned.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }


        /// <summary>
        /// Sacrifice-status sync with the same merge flow. The remote key is SacrificeStatusId
        /// while the local key is SacrificialStatusId; the membership test, the join and the copy
        /// loop all map one onto the other.
        /// </summary>
        public static async Task<ServiceResult> SyncAllSacrificeStatusAsync()
        {
            try
            {

                using (ElrarelEntities db = new ElrarelEntities())
                {

                    // All remote sacrifice statuses in one call.
                    var allSacrificeStatus = (await managerRequestService.GetAllSacrificeStatusListAsync(username, password)).ObjList;

                    var allExistSacrificeStatus = await db.SacrificialStatuses.ToListAsync();

                    // Local SacrificialStatusId values are compared with the unwrapped remote
                    // SacrificeStatusId.
                    var mustBeInserted = allSacrificeStatus.Where(x => !allExistSacrificeStatus.Select(s => s.SacrificialStatusId).Contains(x.SacrificeStatusId.Value)).ToList();


                    // The join pairs the two differently named keys; records differing in IsActive
                    // or Title are kept.
                    var mustBeUpdate = allExistSacrificeStatus.Join(allSacrificeStatus, existRecords => existRecords.SacrificialStatusId, newRecords => newRecords.SacrificeStatusId.Value, (existRecords, newRecords) => new { existRecords, newRecords }).Where(e => ((e.existRecords.IsActive != e.newRecords.IsActive) || e.existRecords.Title != e.newRecords.Title)).Select(e => e.newRecords).ToList();

                    mustBeUpdate.ForEach(item => allExistSacrificeStatus.ForEach(x =>
                    {
                        // Matches the local key against the remote one before copying the values.
                        if (x.SacrificialStatusId == item.SacrificeStatusId)
                        {
                            x.IsActive = item.IsActive;
                            x.Title = item.Title;
                            db.Entry(x).State = EntityState.Modified;
                        }
                    }));

                    string msg = "";

                    // Update save, skipped when nothing differs.
                    if (mustBeUpdate.Count > 0)
                    {
                        int updatedState = await db.SaveChangesAsync();
                        if (updatedState > 0)
                        {
                            msg = $" تعداد {updatedState.ToString()} رکورد بروز رسانی شد .";
                        }
                        else
                            msg = msg + $"\t متاسفانه بروز رسانی  تعداد : {mustBeUpdate.Count.ToString()} . رکورد با مشکل مواجه شد ";
                    }
                    // New local rows take their SacrificialStatusId from the remote
                    // SacrificeStatusId.
                    List<SacrificialStatuses> sacrificeStatuss = new List<SacrificialStatuses>();
                    foreach (var item in mustBeInserted)
                    {
                        sacrificeStatuss.Add(new Elrarel.Web.DAL.SacrificialStatuses()
                        {
                            SacrificialStatusId = item.SacrificeStatusId.Value,
                            IsActive = item.IsActive,
                            Title = item.Title
                        });
                    }

                    // Inserted in one save; the count written goes into the message.
                    if (sacrificeStatuss.Count > 0)
                    {
                        db.SacrificialStatuses.AddRange(sacrificeStatuss);
                        int saveResult = await db.SaveChangesAsync();
                        if (saveResult > 0)
                        {
                            msg = msg + $"\tتعداد : {saveResult.ToString()} رکورد جدید درج شد ";
                        }
                        else
                            msg = msg + $"\t متاسفانه درج تعداد : {sacrificeStatuss.Count.ToString()}. رکورد جدید با مشکل مواجه شد ";
                    }
                    else
                    {
                        msg += "\tرکورد جدید یافت نشد";
                    }
                    return ServiceResult.GetSuccessful(msg);
                }
            }
            catch (Exception ex)
            {
                // Same error policy as the other lookup syncs.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }


        /// <summary>
        /// Car usage types merged into UtcmsCarUsages keyed by CarUsageId, using the same
        /// insert-and-update flow on IsActive and Title.
        /// </summary>
        public static async Task<ServiceResult> SyncAllUsageTypesAsync()
        {
            try
            {

                using (ElrarelEntities db = new ElrarelEntities())
                {

                    // Full remote usage-type list.
                    var allUsageType = (await managerRequestService.GetAllUsageTypeListAsync(username, password)).ObjList;

                    // Local usages, tracked for in-place edits.
                    var allExistUsageType = await db.UtcmsCarUsages.ToListAsync();

                    // The remote UsageTypeId is unwrapped and cast to int before the membership
                    // test against CarUsageId.
                    var mustBeInserted = allUsageType.Where(x => !allExistUsageType.Select(u => u.CarUsageId).Contains((int)x.UsageTypeId.Value)).ToList();


                    // Joined on CarUsageId and the remote UsageTypeId; only IsActive or Title
                    // differences count.
                    var mustBeUpdate = allExistUsageType.Join(allUsageType, existRecords => existRecords.CarUsageId, newRecords => newRecords.UsageTypeId.Value, (existRecords, newRecords) => new { existRecords, newRecords }).Where(e => ((e.existRecords.IsActive != e.newRecords.IsActive) || e.existRecords.Title != e.newRecords.Title)).Select(e => e.newRecords).ToList();

                    mustBeUpdate.ForEach(item => allExistUsageType.ForEach(x =>
                    {
                        // Copies the remote values onto the local usage with the matching id.
                        if (x.CarUsageId == item.UsageTypeId)
                        {
                            x.IsActive = item.IsActive;
                            x.Title = item.Title;
                            db.Entry(x).State = EntityState.Modified;
                        }
                    }));

                    string msg = "";

                    // Update save, skipped when nothing differs.
                    if (mustBeUpdate.Count > 0)
                    {
                        int updatedState = await db.SaveChangesAsync();
                        if (updatedState > 0)
                        {
                            msg = $" تعداد {updatedState.ToString()} رکورد بروز رسانی شد .";
                        }
                        else
                            msg = msg + $"\t متاسفانه بروز رسانی  تعداد : {mustBeUpdate.Count.ToString()} . رکورد با مشکل مواجه شد ";
                    }
                    // Rows for remote usage types with no local match.
                    List<UtcmsCarUsages> usageTypes = new List<UtcmsCarUsages>();
                    foreach (var item in mustBeInserted)
                    {
                        // Only id, IsActive and Title are set here; Sequence, CreationDate and
                        // IsDeleted are not assigned by this sync.
                        usageTypes.Add(new Elrarel.Web.DAL.UtcmsCarUsages()
                        {
                            CarUsageId = item.UsageTypeId.Value,
                            IsActive = item.IsActive,
                            Title = item.Title
                        });
                    }

                    // One batch insert; the written count is added to the message.
                    if (usageTypes.Count > 0)
                    {
                        db.UtcmsCarUsages.AddRange(usageTypes);
                        int saveResult = await db.SaveChangesAsync();
                        if (saveResult > 0)
                        {
                            msg = msg + $"\tتعداد : {saveResult.ToString()} رکورد جدید درج شد ";
                        }
                        else
                            msg = msg + $"\t متاسفانه درج تعداد : {usageTypes.Count.ToString()}. رکورد جدید با مشکل مواجه شد ";
                    }
                    else
                    {
                        msg += "\tرکورد جدید یافت نشد";
                    }
                    return ServiceResult.GetSuccessful(msg);
                }
            }
            catch (Exception ex)
            {
                // Logged inside a web request, raw message otherwise.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }




        /// <summary>
        /// Loads car groups for fleet types 1 to 4, one remote call each, and adds those whose
        /// CarGroupId is not yet in CarCategories; existing rows are never updated. All adds are
        /// committed by one SaveChanges at the end, so an exception in any fleet type's call means
        /// nothing from this run is saved.
        /// </summary>
        public static async Task<ServiceResult> SyncAllCarCategoriesTypesAsync()
        {
            try
            {
                using (ElrarelEntities db = new ElrarelEntities())
                {
                    // Fixed set of fleet type ids; a fleet type outside this array is never
                    // fetched.
                    byte[] fleetTypeIds = new byte[] { 1, 2, 3, 4 };

                    foreach (byte fleetTypeId in fleetTypeIds)
                    {
                        // One remote request per fleet type, awaited in sequence.
                        var allUsageType = (await managerRequestService.GetCarGroupListByFleetTypeIdAsync(username, password, fleetTypeId)).ObjList;

                        foreach (var item in allUsageType)
                        {
                            // Each Any issues its own query against the stored table. Example: if
                            // group 7 is already stored, it is skipped.
                            if (!db.CarCategories.Any(p => p.CarCategoryId == item.CarGroupId))
                            {
                                // CarGroupId becomes the key and FleetTypeId is cast to int.
                                // IsDeleted is the inverse of the remote IsActive, and Sequence
                                // and the friendly-usage fields are explicitly null.
                                db.CarCategories.Add(new Elrarel.Web.DAL.CarCategories()
                                {
                                    CarCategoryId = (int)item.CarGroupId.Value,
                                    Title = item.Title,
                                    FleetTypeId = (int)item.FleetTypeId,
                                    Sequence = null,
                                    VehicleFriendlyUsageId = null,
                                    VehicleFriendlyUsageName = null,
                                    IsDeleted = (!item.IsActive)
                                });
                            }

                        }
                    }

                    // Single synchronous save for everything added across the four fleet types.
                    db.SaveChanges();
                }
                return ServiceResult.GetSuccessful("Done");
            }
            catch (Exception ex)
            {
                // This catch never logs and always returns the exception message, whether or not a
                // web request is present.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }


        /// <summary>
        /// Bulk loader for provinces and their municipalities. It adds every remote province and
        /// every municipality of each province without checking which ids already exist. It has no
        /// try/catch, so any remote or database exception faults the returned task.
        /// </summary>
        public static async Task<ServiceResult> SyncAllProvincesAndCitiesAsync()
        {
            ElrarelEntities db = new ElrarelEntities();
            // All provinces; each one drives a further call for its municipalities.
            var provines = (await managerRequestService.GetAllProvinceListAsync(username, password)).ObjList;
            foreach (var pr in provines)
            {

                // Every province is added with IsDeleted false, whatever its remote state.
                db.Province.Add(new Elrarel.Web.DAL.Province()
                {
                    ProvinceId = pr.ProvinceId.Value,
                    AreaCode = pr.AreaCode,
                    Title = pr.Title,
                    CreationDate = pr.CreationDate,
                    CodeMapper = pr.CodeMapper,
                    IsDeleted = false
                });


                // Second remote call per province, by province id, so one run makes one call plus
                // one per province.
                var cities = (await managerRequestService.GetMunicipalityListByProvinceIdAsync(username, password, pr.ProvinceId.Value)).ObjList;
                foreach (var ct in cities)
                {


                    // The city's ProvinceId comes from the municipality record itself, not from
                    // pr. IsDeleted is the inverse of the remote IsActive.
                    db.ProvinceCities.Add(new Elrarel.Web.DAL.ProvinceCities()
                    {
                        CityId = ct.MunicipalityId.Value,
                        CodeMapper = ct.CodeMapper,
                        ProvinceId = ct.ProvinceId,
                        Title = ct.Title,
                        IsDeleted = !ct.IsActive
                    });
                }


                // Saves inside the province loop: each province is committed with its cities
                // before the next is fetched, so a failure partway leaves the earlier provinces
                // stored.
                db.SaveChanges();

            }


            // Fixed success text; no counts are reported.
            return ServiceResult.GetSuccessful("Ok");

        }


        /// <summary>
        /// Bulk loader for car usages. It adds every remote usage type plus one fixed row with id
        /// 100, without checking existing ids, and commits them in one SaveChanges. There is no
        /// catch, so failures fault the returned task.
        /// </summary>
        public static async Task<ServiceResult> SyncAllCarUsagesAsync()
        {
            ElrarelEntities db = new ElrarelEntities();
            // Same remote list that SyncAllUsageTypesAsync merges, used here for a plain insert.
            var usages = (await managerRequestService.GetAllUsageTypeListAsync(username, password)).ObjList;
            foreach (var item in usages)
            {

                // Sequence copies the id, so the stored order follows the remote ids.
                db.UtcmsCarUsages.Add(new Elrarel.Web.DAL.UtcmsCarUsages()
                {
                    CarUsageId = item.UsageTypeId.ToInt32(),
                    Title = item.Title,
                    Sequence = item.UsageTypeId.ToInt32(),
                    CreationDate = item.CreationDate,
                    IsActive = item.IsActive,
                    IsDeleted = false
                });

            }

            // Extra locally defined usage with id and sequence 100, stamped with the current local
            // time and marked active.
            db.UtcmsCarUsages.Add(new Elrarel.Web.DAL.UtcmsCarUsages()
            {
                CarUsageId = 100,
                Title = "غیر باری",
                Sequence = 100,
                CreationDate = DateTime.Now,
                IsActive = true,
                IsDeleted = false
            });

            // One synchronous save for all the remote rows and the fixed row together.
            db.SaveChanges();

            return ServiceResult.GetSuccessful("Ok");

        }




        /// <summary>
        /// Incremental import of request licenses into VehicleRequestLicense. The newest local
        /// InsertDate marks where the previous run stopped. Rows stamped exactly at midnight of
        /// that day are removed, then the remote list is paged from that timestamp to now, ten rows
        /// per call, and each page is saved. With an empty table the window starts three years
        /// back.
        /// </summary>
        public static async Task<ServiceResult> SyncAllRequestLicenseAsync()
        {

            try
            {

                using (ElrarelEntities db = new ElrarelEntities())
                {

                    // Newest row by InsertDate. InsertDate.Value below throws when that row has a
                    // null date.
                    var lastRecord = await db.VehicleRequestLicense.OrderByDescending(x => x.InsertDate).FirstOrDefaultAsync();
                    List<LMS_RequestLicense> allRequestLicense = new List<LMS_RequestLicense>();
                    if (lastRecord != null)
                    {
                        // Truncates to the date: 14:30 on a day becomes 00:00 of the same day.
                        DateTime deletedDate = new DateTime(lastRecord.InsertDate.Value.Year, lastRecord.InsertDate.Value.Month, lastRecord.InsertDate.Value.Day);

                        // Equality against that midnight value, so only rows whose InsertDate is
                        // exactly midnight are selected.
                        var lastDaysRecords = db.VehicleRequestLicense.Where(x => x.InsertDate == deletedDate).ToList();
                        if (lastDaysRecords.Count > 0)
                        {
                            try
                            {
                                // The deletion is committed before any remote fetch. Its own catch
                                // returns early under the same logging rule as the outer catch.
                                db.VehicleRequestLicense.RemoveRange(lastDaysRecords);
                                await db.SaveChangesAsync();
                            }
                            catch(Exception ex)
                            {
                                if (HttpContext.Current != null)
                                {
                                    ex.ElmahLog();
                                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                                }
                                else
                                    return ServiceResult.GetUnSuccessful(ex.Message);
                            }
                        }
                    }


                    // Window start: the last InsertDate with its time part, or three years before
                    // now when the table is empty.
                    DateTime fromDate = lastRecord == null ? DateTime.Now.AddYears(-3) : lastRecord.InsertDate.Value;

                    // Paging state: remote offset, rows still expected, rows saved so far, and a
                    // flag for reading TotalCount only once.
                    int startIndex = 0;
                    int totalCount = 0;
                    int insertedRecords = 0;
                    bool firstStep = true;

                    do
                    {

                        // Synchronous remote call inside the async method. It asks for ten rows
                        // from startIndex, created between fromDate and now, with the remaining
                        // filters null.
                        LMS_RequestLicenseResult receivedData = managerRequestService.GetRequestLicenseList(username,
                        password, startIndex, 10, fromDate, DateTime.Now, null, null, null);
                        // A zero TotalCount on any page, not only the first, returns at once with
                        // a no-new-record message instead of the inserted count.
                        if (receivedData.TotalCount == 0)
                        {
                            return ServiceResult.GetSuccessful("رکوردد جدیدی یافت نشد");
                        }
                        // Offset advance. Trace with TotalCount 25: pages start at 0, 10 and 20,
                        // totalCount goes 25, 15, 5 and then -5, and the loop stops after three
                        // calls.
                        startIndex += 10;
                        if (firstStep)
                        {
                            // Taken from the first page only; later pages are checked just for a
                            // zero count.
                            totalCount = receivedData.TotalCount;
                            firstStep = false;
                        }


                        List<VehicleRequestLicense> RequestLicense = new List<VehicleRequestLicense>();


                        foreach (var item in receivedData.ObjList)
                        {

                          

                            // InsertDate is the local import time, not the remote creation time,
                            // and the next run starts its window from it. The casts to byte and
                            // int and the .Value unwraps of rqsFirstTwoNo and rqsSecondThreeNo
                            // throw when a value is absent or out of range, which ends the whole
                            // call in the catch.
                            RequestLicense.Add(new VehicleRequestLicense()
                            {
                                InsertDate=DateTime.Now,
                                RequestLicenseId=item.RequestLicenseId,
                                PromissoryImage=item.PromissoryImage,
                                PromissoryImageFileType=item.PromissoryImageFileType,
                                PromissoryTreasuryNo=item.PromissoryTreasuryNo,
                                RequestInqueryStatus=(byte)item.RequestInquiryStatus,
                                RQSActiveStatusOfCompany=item.rqsActiveStatusOfCompany,
                                RQSBirthCityId=item.rqsBirthCityId,
                                RQSBirthCityTitle=item.rqsBirthCityTitle,
                                RQSBirthDay=item.rqsBirthDay,
                                RQSBirthProvinceId=item.rqsBirthProvinceId,
                                RQSBirthProvinceTitle=item.rqsBirthProvinceTitle,
                                RQSCarAICardNo=item.rqsCarAICardNo,
                                RQSCarCapacity=item.rqsCarCapacity,
                                RQSCarCardBackImg=item.rqsCarCardBackImg,
                                RQSCarCardBackImgFileType=item.rqsCarCardBackImgFileType,
                                RQSCarCategory=item.rqsCarCategory,
                                RQSCarCategoryTitle=item.rqsCarCategoryTitle,
                                RQSCarChassisNo=item.rqsCarChassisNo,
                                RQSCarColor=item.rqsCarColor,
                                RQSCarCommitmentGPSImg=item.rqsCarCommitmentGPSImg,
                                RQSCarCommitmentGPSImgFileType=item.rqsCarCommitmentGPSImgFileType,
                                RQSCarFuelPAN=item.rqsCarFuelPAN,
                                RQSCarFuelType=item.rqsCarFuelType,
                                RQSCarFuelTypeTitle=item.rqsCarFuelTypeTitle,
                                RQSCarGoodWorkDoneImg=item.rqsCarGoodWorkDoneImg,
                                RQSCarGoodWorkDoneImgFileType=item.rqsCarGoodWorkDoneImgFileType,
                                RQSCarHasAICard=item.rqsCarHasAICard,
                                RQSCarHasGPS=item.rqsCarHasGPS,
                                RQSCarInsuranceDate=item.rqsCarInsuranceDate,
                                RQSCarInsuranceImg=item.rqsCarInsuranceImg,
                                RQSCarInsuranceImgFileType=item.rqsCarInsuranceImgFileType,
                                RQSCarInsuranceNo=item.rqsCarInsuranceNo,
                                RQSCarMotorNo=item.rqsCarMotorNo,
                                RQSCarOwnershipIsDriver=item.rqsCarOwnershipIsDriver,
                                RQSCarProductDateType=item.rqsCarProductDateType,
                                RQSCarProductDateTypeTitle=item.rqsCarProductDateTypeTitle,
                                RQSCarProductDateYear=item.rqsCarProductDateYear,
                                RQSCarSystem=item.rqsCarSystem,
                                RQSCarTechnicalDiagnosisDate=item.rqsCarTechnicalDiagnosisDate,
                                RQSCarTechnicalDiagnosisImg=item.rqsCarTechnicalDiagnosisImg,
                                RQSCarTechnicalDiagnosisImgFileType=item.rqsCarTechnicalDiagnosisImgFileType,
                                RQSCarTechnicalDiagnosisNo=item.rqsCarTechnicalDiagnosisNo,
                                RQSCarTip=item.rqsCarTip,
                                RQSCarType=item.rqsCarType,
                                RQSCarUsage=item.rqsCarUsage,
                                RQSCarUsageTitle=item.rqsCarUsageTitle,
                                RQSCharacterNo=item.rqsCharacterNo,
                                RQSCompanyName=item.rqsCompanyName,
                                RQSCreationDate=item.rqsCreationDate,
                                RQSDegreeOfEducation=item.rqsDegreeOfEducation,
                                RQSDegreeOfEducationTitle=item.rqsDegreeOfEducationTitle,
                                RQSEmail=item.rqsEmail,
                                RQSEstablishedDateOfCompany=item.rqsEstablishedDateOfCompany,
                                RQSFatherName=item.rqsFatherName,
                                RQSFirstTwoNo=(byte)item.rqsFirstTwoNo.Value,
                                RQSFleetOwnershipType=item.rqsFleetOwnershipType,
                                RQSFleetOwnershipTypeTitle=item.rqsFleetOwnershipTypeTitle,
                                RQSFleetTypeId=item.rqsFleetTypeId,
                                RQSFleetTypeTitle=item.rqsFleetTypeTitle,
                                RQSFreeZoneCode=item.rqsFreeZoneCode,
                                RQSFreeZoneNo=item.rqsFreeZoneNo,
                                RQSFreeZoneTitle=item.rqsFreeZoneTitle,
                                RQSFreeZoneTwoDigit=item.rqsFreeZoneTwoDigit,
                                RQSGender=item.rqsGender,
                                RQSGenderTitle=item.rqsGenderTitle,
                                RQSHealthStatus=item.rqsHealthStatus,
                                RQSHealthStatusTitle=item.rqsHealthStatusTitle,
                                RQSIRTwoNo=item.rqsIRTwoNo,
                                RQSIdentityNo=item.rqsIdentityNo,
                                RQSLastName=item.rqsLastName,
                                RQSMinicipalityId=item.rqsMinicipalityId,
                                RQSMinicipalityTitle=item.rqsMinicipalityTitle,
                                RQSMobileNo=item.rqsMobileNo,
                                RQSName=item.rqsName,
                                RQSNationalCode=item.rqsNationalCode,
                                RQSNationalCorporationCode=item.rqsNationalCorporationCode,
                                RQSOrganizationName=item.rqsOrganizationName,
                                RQSPersonImage=item.rqsPersonImage,
                                RQSPersonImageFileType=item.rqsPersonImageFileType,
                                RQSPlaceAddressStr=item.rqsPlaceAddressStr,
                                RQSPlaceCityStr=item.rqsPlaceCityStr,
                                RQSPlaceOfCompany=item.rqsPlaceOfCompany,
                                RQSPlaceOfIssue=item.rqsPlaceOfIssue,
                                RQSPlacePostalCode=item.rqsPlacePostalCode,
                                RQSPlaceProvinceStr=item.rqsPlaceProvinceStr,
                                RQSPlaceTownShipStr=item.rqsPlaceTownShipStr,
                                RQSProvinceId=item.rqsProvinceId,
                                RQSProvinceTitle=item.rqsProvinceTitle,
                                RQSRegisterDateOfCompany=item.rqsRegisterDateOfCompany,
                                RQSRequestType=(byte)item.rqsRequestType,
                                RQSSacrificialStatus=item.rqsSacrificialStatus,
                                RQSSacrificialStatusTitle=item.rqsSacrificialStatusTitle,
                                RQSSecondThreeNo=(int)item.rqsSecondThreeNo.Value,
                                RQSSoldiershipStatusId=item.rqsSoldiershipStatusId,
                                RQSSoldiershipStatusTitle=item.rqsSoldiershipStatusTitle,
                                RQSStatus=(short?)item.rqsStatus,
                                RQSStatusTitle=item.rqsStatusTitle,
                                RQSTelNo=item.rqsTelNo,
                                RQSTrackingCode=item.rqsTrackingCode,
                                RQSVIN=item.rqsVIN,


                            });


                        }

                        // Each non-empty page is saved on its own, so earlier pages stay stored if
                        // a later one fails.
                        if (RequestLicense.Count > 0)
                        {
                            db.VehicleRequestLicense.AddRange(RequestLicense);
                            int saveResult = await db.SaveChangesAsync();
                            if (saveResult > 0)
                            {
                                // Counts the rows actually written, which is the number reported
                                // in the final message.
                                insertedRecords += saveResult;
                            }
                        }
                        // Decreases by the page size, not by the number of items received.
                        totalCount -= 10;

                    } while (totalCount > 0);



                    // Success message with the total rows inserted across all pages.
                    return ServiceResult.GetSuccessful("بروز رسانی انجام شدتعداد" + insertedRecords.ToString() + " رکورد ذخیره شد . ");





                }
            }
            catch (Exception ex)
            {
                // Logged inside a web request; otherwise the raw exception message is returned.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }




        /// <summary>
        /// Province sync with the merge flow, but the update check compares only Title; IsActive is
        /// not part of it.
        /// </summary>
        public static async Task<ServiceResult> SyncAllProvinceAsync()
        {

            try
            {

                using (ElrarelEntities db = new ElrarelEntities())
                {


                    // All remote provinces in one call.
                    var allProvincePeriod = (await managerRequestService.GetAllProvinceListAsync(username, password)).ObjList;

                    // Local provinces, tracked so titles can be changed in place.
                    var allExistallProvincePeriod = await db.Province.ToListAsync();

                    // Remote provinces whose id is not stored; a null remote id throws when
                    // unwrapped.
                    var mustBeInserted = allProvincePeriod.Where(x => !allExistallProvincePeriod.Select(p => p.ProvinceId).Contains(x.ProvinceId.Value)).ToList();


                    // Only a Title difference qualifies a province for an update.
                    var mustBeUpdate = allExistallProvincePeriod.Join(allProvincePeriod, existRecords => existRecords.ProvinceId, newRecords => newRecords.ProvinceId.Value, (existRecords, newRecords) => new { existRecords, newRecords }).Where(e => e.existRecords.Title != e.newRecords.Title).Select(e => e.newRecords).ToList();

                    mustBeUpdate.ForEach(item => allExistallProvincePeriod.ForEach(x =>
                    {
                        // Copies only the Title and marks the row Modified.
                        if (x.ProvinceId == item.ProvinceId)
                        {
                            x.Title = item.Title;
                            db.Entry(x).State = EntityState.Modified;
                        }
                    }));

                    string msg = "";

                    // Update save, skipped when no title changed.
                    if (mustBeUpdate.Count > 0)
                    {
                        int updatedState = await db.SaveChangesAsync();
                        if (updatedState > 0)
                        {
                            msg = $" تعداد {updatedState.ToString()} رکورد بروز رسانی شد .";
                        }
                        else
                            msg = msg + $"\t متاسفانه بروز رسانی  تعداد : {mustBeUpdate.Count.ToString()} . رکورد با مشکل مواجه شد ";
                    }
                    List<Province> provinces = new List<Province>();
                    foreach (var item in mustBeInserted)
                    {
                        // New rows copy AreaCode, CreationDate, CodeMapper, Title and id;
                        // IsDeleted is not assigned here.
                        provinces.Add(new Elrarel.Web.DAL.Province()
                        {
                            AreaCode = item.AreaCode,
                            CreationDate = item.CreationDate,
                            CodeMapper = item.CodeMapper,
                            Title = item.Title,
                            ProvinceId = item.ProvinceId.Value
                        });
                    }

                    // One batch insert; the written count goes into the message.
                    if (provinces.Count > 0)
                    {
                        db.Province.AddRange(provinces);
                        int saveResult = await db.SaveChangesAsync();
                        if (saveResult > 0)
                        {
                            msg = msg + $"\tتعداد : {saveResult.ToString()} رکورد جدید درج شد ";
                        }
                        else
                            msg = msg + $"\t متاسفانه درج تعداد : {provinces.Count.ToString()}. رکورد جدید با مشکل مواجه شد ";
                    }
                    else
                    {
                        msg += "\tرکورد جدید یافت نشد";
                    }
                    return ServiceResult.GetSuccessful(msg);
                }
            }
            catch (Exception ex)
            {
                // Same error policy as the other lookup syncs.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }


        #region LMS_GetLicense
        /// <summary>
        /// یافتن اطلاعات پروانه ها
        /// </summary>
        /// <param name="fromDate">تاریخ ایجاد از</param>
        /// <param name="endDate">تاریخ ایجاد تا</param>
        /// <param name="statusId">وضعیت پروانه</param>
        public static async Task<ServiceResult> SyncAllLicensesAsync(byte? statusId, DateTime fromDate, DateTime endDate)
        {

            // A date-only endDate for today becomes the current moment, so today's records created
            // so far fall inside the window; other end dates are used as given.
            if (endDate.Date == DateTime.Now.Date)
            {
                endDate = DateTime.Now;
            }


            try
            {
                // One context for the whole run; pages are saved through it one after another.
                using (ElrarelEntities db = new ElrarelEntities())
                {

                    int startIndex = 0;
                    int totalCount = 0;
                    // Two hundred licenses per remote call.
                    int pageSize = 200;
                    int insertedRecords = 0;
                    // Paging counters: totalCount is seeded from the first non-empty page, and
                    // skipped records count ids already imported.
                    int skipedRecords = 0;
                    bool firstStep = true;
                    // Runs at least once. It stops when totalCount reaches zero or below; a first
                    // page with no data makes it 0 - 200 = -200 and ends the loop after a single
                    // call.
                    do
                    {

                        // Synchronous remote call for one page of licenses in the date window,
                        // filtered by statusId when one is given.
                        LMS_LicenseResult receivedData = managerRequestService.GetLicenseList(username,
                        password, startIndex, pageSize, fromDate, endDate, statusId,null);
                        // A null list or zero total is not an error: it writes a log entry and
                        // moves offset and counter on by one page.
                        if (receivedData.ObjList == null || receivedData.TotalCount == 0)
                        {
                            // Log record named UTCMSGetLicense, holding the page position and
                            // window, written to the Elrarel_Admin log.
                            new { logName = "UTCMSGetLicense", StartIndex = startIndex, PageSize = 10, FromDate =fromDate, EndDate =DateTime.Now}.InsertLog("Elrarel_Admin");
                            startIndex += pageSize;
                            totalCount -= pageSize;

                        }
                        else
                        {
                            // TotalCount is read from the first page with data only.
                            if (firstStep)
                            {
                                totalCount = receivedData.TotalCount;
                                firstStep = false;
                            }


                            List<LMS_License> licenses = new List<LMS_License>();

                           
                          

                            // Each received item lowers totalCount by one, so the loop ends once
                            // all counted items are handled. Trace with TotalCount 450: pages of
                            // 200, 200 and 50 take it to 250, 50 and 0.
                            foreach (var item in receivedData.ObjList)
                            {
                                totalCount--;
                                // Licenses whose UtcmsLicenseId is already imported are skipped.
                                // Pages are saved one by one, so a later page sees ids stored by
                                // earlier pages.
                                if (db.UtcmsImportedLicenses.Any(p => p.UtcmsLicenseId == item.LicenseId))
                                {
                                    skipedRecords++;
                                    continue;
                                }
                              

                                    // Copies the remote license with casts for status and type
                                    // ids; InsertDate is the local import time.
                                    db.UtcmsImportedLicenses.Add(new UtcmsImportedLicenses()
                                    {
                                        InsertDate = DateTime.Now,
                                        UtcmsLicenseId = item.LicenseId,
                                        ActivationStatus = (byte)item.ActivationStatus,
                                        ActivationStatusTitle = item.ActivationStatusTitle,
                                        CancelReasonId = item.CancelReasonId,
                                        CancelReasonTitle = item.CancelReasonTitle,
                                        CarCategoryId = (int)item.CarCategoryId,
                                        CarCategoryTitle = item.CarCategoryTitle,
                                        CompanyNationalCode = item.CompanyNationalCode,
                                        CreationDate = item.CreationDate,
                                        DriverDescription = item.DriverDescription,
                                        ExpertDescription = item.ExpertDescription,
                                        ExpireDate = item.ExpireDate,
                                        FleetOwner = item.FleetOwner,
                                        FleetOwnershipTypeId = (int)item.FleetOwnershipTypeId,
                                        FleetOwnershipTypeTitle = item.FleetOwnershipTypeTitle,
                                        FleetTypeId = (int)item.FleetTypeId,
                                        FleetTypeTitle = item.FleetTypeTitle,
                                        FuelTypeId = (int)item.FuelTypeId,
                                        FuelTypeTitle = item.FuelTypeTitle,
                                        LicenseImage = item.LicenseImage,
                                        LicenseImageTypeId = item.LicenseImageTypeId,
                                        LicenseNumber = item.LicenseNumber,
                                        ModifyLicenseImage = item.ModifyLicenseImage,
                                        ModifyLicenseImageType=item.ModifyLicenseImageType,
                                        MunicipalityId = item.MunicipalityId,
                                        MunicipalityTitle = item.MunicipalityTitle,
                                        NationalCode = item.NationalCode,
                                        StartDate = item.StartDate,
                                        Status = (int)item.Status,
                                        StatusTitle = item.StatusTitle,
                                        TrackingCode = item.TrackingCode,
                                        UsageTypeId = item.UsageTypeId,
                                        UsageTypeTitle = item.UsageTypeTitle,

                                        RQSFreeZoneCode = item.rqsFreeZoneCode,
                                        RQSFreeZoneNo = item.rqsFreeZoneNo,
                                        RQSFreeZoneTwoDigit = item.rqsFreeZoneTwoDigit,
                                        RQSCharacterNo =  item.rqsCharacterNo.ToString().Length >= 2 ? $"{item.rqsCharacterNo.ToString().Trim()}" : $"0{item.rqsCharacterNo.ToString().Trim()}",
                                        RQSIRTwoNo= item.rqsIRTwoNo,
                                        RQSSecondThreeNo = (int)item.rqsSecondThreeNo,
                                        RQSFirstTwoNo = (int)item.rqsFirstTwoNo,
                                        VIN = item.VIN,
                                        PlateNo = $"{item.rqsFirstTwoNo}{item.rqsCharacterNo.Value.ToString("00")}{item.rqsSecondThreeNo}{item.rqsIRTwoNo}".ToInt32()

                                    });
                                

                            }
                           

                       

                            // One synchronous save per page; the written count is added to the
                            // total reported.
                            int saveResult = db.SaveChanges();
                            if (saveResult > 0)
                            {
                                insertedRecords += saveResult;
                            }
                            // Advances only after a page with data has been processed.
                            startIndex += pageSize;
                        }
                    } while (totalCount > 0);


                    // Reports the total rows inserted in this run.
                    return ServiceResult.GetSuccessful("بروز رسانی انجام شدتعداد" + insertedRecords.ToString() + " رکورد ذخیره شد . ");

                }
            }
            catch (Exception ex)
            {
                // Logged inside a web request; otherwise the raw exception message is returned.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        #endregion

        #region LMS_GetDriverLicense
        /// <summary>
        /// دریافت اطلاعات پروانه های اختصاصی رانندگان بر اساس محدوده زمانی 
        /// </summary>
        /// <param name="fromDate">تاریخ ایجاد از</param>
        /// <param name="endDate">تاریخ ایجاد تا</param>
        /// <param name="statusId">وضعیت پروانه</param>
        public static async Task<ServiceResult> SyncAllDriverLicensesAsync(byte? statusId, DateTime fromDate, DateTime endDate)
        {
            // Allowed driver-license status filters: a non-null statusId must be 5, 6, 7 or 8, and
            // null means no status filter.
            byte[] accessStatuses = new byte[] { 5, 6, 7, 8 };
          
            // Rejected before any remote call or database work.
            if (statusId.HasValue && !accessStatuses.Contains(statusId.Value))
            {
                return ServiceResult.GetUnSuccessful("نوع پروانه درخواستی نامعتبر است");
            }

            // A date-only endDate for today is stretched to the current moment.
            if (endDate.Date == DateTime.Now.Date)
            {
                endDate = DateTime.Now;
            }


            try
            {
                using (ElrarelEntities db = new ElrarelEntities())
                {

                    int startIndex = 0;
                    int totalCount = 0;
                    // Three hundred driver licenses per remote call.
                    int pageSize = 300;
                    int insertedRecords = 0;
                    int skipedRecords = 0;
                    bool firstStep = true;
                    // Same paging scheme as SyncAllLicensesAsync: totalCount is seeded once and
                    // lowered per item, or by a full page when a page is empty.
                    do
                    {

                        // Awaited remote call for one page, passing the status filter and date
                        // window; the arguments given as null are left unset.
                        LMS_DriverLicenseBMResult receivedData = await managerRequestService.GetDriverLicenseList_LMSAsync(username,
                        password, startIndex, pageSize, null, statusId, fromDate, endDate, null);
                        // An empty or null page is logged under UTCMSGetDriverLicense, and offset
                        // and counter advance by one page.
                        if (receivedData.ObjList == null || receivedData.TotalCount == 0)
                        {
                            new { logName = "UTCMSGetDriverLicense", StartIndex = startIndex, PageSize = pageSize, FromDate = fromDate, EndDate = DateTime.Now }.InsertLog("Elrarel_Admin");
                            startIndex += pageSize;
                            totalCount -= pageSize;

                        }
                        else
                        {
                            // TotalCount taken from the first page with data.
                            if (firstStep)
                            {
                                totalCount = receivedData.TotalCount;
                                firstStep = false;
                            }


                            List<LMS_License> licenses = new List<LMS_License>();

                           
                          

                            // Every item lowers totalCount by one, whether it is imported or
                            // skipped.
                            foreach (var item in receivedData.ObjList)
                            {
                                totalCount--;
                                // Skips driver licenses whose DriverLicenseId is already in the
                                // imported table.
                                if (db.UtcmsImportedDriverLicenses.Any(p => p.DriverLicenseId == item.DriverLicenseId))
                                {
                                    skipedRecords++;
                                    continue;
                                }
                              

                                    // Copies the remote driver license, casting enum-like fields
                                    // to nullable int. The vehicle list is stored as JSON through
                                    // ToJson, ImportDate is the local time, and the local link
                                    // fields such as UserId and DriverId start as null.
                                    db.UtcmsImportedDriverLicenses.Add(new UtcmsImportedDriverLicenses()
                                    {
                                       
                                        ActivationStatus = (int?)item.ActivationStatus,
                                        CertificateBackImageId = item.CertificateBackImageId,
                                        CertificateFrontImageId = item.CertificateFrontImageId,
                                        CertificateP1 = item.CertificateP1,
                                        CertificateP2 = item.CertificateP2,
                                        CertificateP3 = item.CertificateP3,
                                        CertificateVIP = item.CertificateVIP,
                                        CreationDate = item.CreationDate,
                                        DriveSmartCardNumber = item.DriveSmartCardNumber,
                                        DriverLicenseId = item.DriverLicenseId,
                                        DriverRequestId = item.DriverRequestId,
                                        DrivingLicenseIssueDate = item.DrivingLicenseIssueDate,
                                        DrivingLicenseNumber = item.DrivingLicenseNumber,
                                        DrivingLicenseValidationPeriodId = (int?)item.DrivingLicenseValidationPeriodId,
                                        ExpireDate = item.ExpireDate,
                                        FirstName = item.FirstName,
                                        HasDriveSmartCard = item.HasDriveSmartCard,
                                        HasInsurance = item.HasInsurance,
                                        HealthCardExpiredDate = item.HealthCardExpiredDate,
                                        HealthCardImageId = item.HealthCardImageId,
                                        HealthCardIssueDate = item.HealthCardIssueDate,
                                        InsuranceNumber = item.InsuranceNumber,
                                        InsuranceType = (int?)item.InsuranceType,
                                        JobDoneImageId = item.JobDoneImageId,
                                        LastIssueExpertId = item.LastIssueExpertId,
                                        LastName = item.LastName,
                                        LicenseNumber = item.LicenseNumber,
                                        LicenseSerialNumber = item.LicenseSerialNumber,
                                        LicenseStatus = (int?)item.LicenseStatus,
                                        MisdiagnosisImageId = item.MisdiagnosisImageId,
                                        MobileNumber = item.MobileNumber,
                                        MunicipalityId = item.MunicipalityId,
                                        NationalCode = item.NationalCode,
                                        PersonId = item.PersonId,
                                        PhoneNumber = item.PhoneNumber,
                                        RegisterDate = item.RegisterDate,
                                        RequestInsurance = item.RequestInsurance,
                                        SoldershipImageId = item.SoldershipImageId,
                                        StartDate = item.StartDate,
                                        TrackingCode = item.TrackingCode,
                                        Vehicles=item.lstLMS_CarInfo.ToJson(),
                                        ImportDate=DateTime.Now,
                                        UserId=null,
                                        DriverId=null,
                                        DriverLicensingId=null,
                                        DevCode=null,
                                        DevDesc=null
                                        
                                        

                                    });
                                

                            }
                           

                       

                            // One save per page; later pages see what this one stored.
                            int saveResult = db.SaveChanges();
                            if (saveResult > 0)
                            {
                                insertedRecords += saveResult;
                            }
                            // Moves the offset to the next page.
                            startIndex += pageSize;
                        }
                    } while (totalCount > 0);


                    // Reports the total rows inserted in this run.
                    return ServiceResult.GetSuccessful("بروز رسانی انجام شدتعداد" + insertedRecords.ToString() + " رکورد ذخیره شد . ");

                }
            }
            catch (Exception ex)
            {
                // Logged inside a web request; otherwise the raw exception message is returned.
                if (HttpContext.Current != null)
                {
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در بروزرسانی اطلاعات");
                }
                else
                    return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        #endregion

    }
}
