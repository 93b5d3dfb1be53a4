/*
 * Reads and edits per-user Swagger access data: which Swagger groups a user may see and which IP
 * addresses are listed for that user. Every method opens its own context through DbInstance, so no
 * tracked state carries between calls, and each write method ends with its own save. Reads use
 * AsNoTracking, while the write methods load tracked rows, change them and judge success by the
 * count SaveChanges returns. Removals never delete rows; they set IsDeleted, and the group update
 * revives such rows instead of inserting new ones where it can.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using static Elrarel.Web.Share.Security.CurrentUser;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.CControllers
{
    public class SwaggerManagerService
    {
        /// <summary>
        /// This is a property, not a field: each read builds a new ElrarelEntities, so two reads in
        /// one method would give two unrelated contexts.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();


        public async static Task<object> SwaggerGroupsListAsync()
        {
            var db = DbInstance;
            var result = db.SwaggerGroups.AsNoTracking().ToList();
            return result;
        }

        public async static Task<object> SwaggerAccessGroupsListByUserIdAsync(int userId)
        {
            var db = DbInstance;
            return db.spGetSwaggerUserGroups(userId);
        }

        public async static Task<ServiceResult> SwaggerAccessGroupsListByUserGUIDAsync(string userGUID)
        {
            var db = DbInstance;
            if (userGUID.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("کاربر نامشخص - مجدد به سیستم وارد شوید");
            }
            else if (userGUID == "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx")
            {
                // For the one fixed GUID string checked above, every non-deleted group is returned
                // without looking up a user; the projection matches the per-user branch below, so
                // callers get the same shape either way.
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, db.SwaggerGroups.AsNoTracking().Where(p => p.IsDeleted == false).Select(p => new
                {
                    GroupName = p.GroupName,
                    GroupUrl = p.GroupUrl,
                    Description = p.Description,
                    DescriptionFa = p.DescriptionFa,
                }).ToList());
            }

            var userGuid = Guid.Parse(userGUID);
            var selectedUser = db.Users.AsNoTracking().FirstOrDefault(p => p.UserGUID == userGuid);
            // A GUID that parses but matches no user gives a failure result rather than an empty
            // list.
            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");
            }


            // Filters the view by the user's numeric id; an existing user with no groups yields a
            // successful result with an empty list.
            var result = db.vwSwaggerUserGroups.AsNoTracking().Where(p => p.IsDeleted == false && p.UserId == selectedUser.UserId).Select(p => new
            {
                GroupName = p.GroupName,
                GroupUrl = p.GroupUrl,
                Description = p.Description,
                DescriptionFa = p.DescriptionFa,

            }).ToList();

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
        }
        public async static Task<object> SwaggerAccessIpListByUserIdAsync(int userId)
        {
            var db = DbInstance;
            var result = db.SwaggerUserIPsAccess.AsNoTracking().Where(p => p.IsDeleted != true && p.UserId == userId).ToList();
            return result;
        }

        public async static Task<ServiceResult> UpdateSwaggerAccessGroupsListByUserIdAsync(int userId, int[] swaggerUserGroupIds)
        {
            var db = DbInstance;
            // Soft-deleted rows are loaded too, so the loop below can revive them.
            var existingUserGroups = db.SwaggerUserGroups.Where(p => p.UserId == userId).ToList();

            // Picks requested ids that lack an active row. Example: active rows for groups 1 and
            // 3, a deleted row for 2, input [1,2]; this yields [2], and the next line yields the
            // row for 3.
            var groupsToAddOrUpdate = swaggerUserGroupIds.Where(id => !existingUserGroups.Any(eug => eug.SwaggerGroupId == id && eug.IsDeleted == false)).ToList();

            var groupsToDelete = existingUserGroups.Where(eug => !swaggerUserGroupIds.Contains(eug.SwaggerGroupId.Value) && eug.IsDeleted == false).ToList();

            foreach (var groupId in groupsToAddOrUpdate)
            {
                // Only a row whose IsDeleted is true is reused; a row with null IsDeleted fails
                // GetValueOrDefault, so a new row is added instead. In the example, the deleted
                // row for 2 is revived with a fresh creator and date.
                var existingGroup = existingUserGroups.FirstOrDefault(eug => eug.SwaggerGroupId == groupId && eug.IsDeleted.GetValueOrDefault());
                if (existingGroup != null)
                {
                    existingGroup.IsDeleted = false;
                    existingGroup.CreatedByUserName = CurrentUserInfo.UserName;
                    existingGroup.CreatedByUserId = CurrentUserInfo.UserId;
                    existingGroup.CreateDate = DateTime.Now;

                    db.SwaggerUserGroups.AddOrUpdate(existingGroup);
                }
                else
                {
                    db.SwaggerUserGroups.Add(new SwaggerUserGroups
                    {
                        SwaggerGroupId = groupId,
                        UserId = userId,
                        CreatedByUserName = CurrentUserInfo.UserName,
                        CreatedByUserId = CurrentUserInfo.UserId,
                        CreateDate = DateTime.Now,
                        IsDeleted = false
                    });
                }
            }

            foreach (var group in groupsToDelete)
            {
                group.IsDeleted = true;
                db.SwaggerUserGroups.AddOrUpdate(group);
            }

            // When the input already matches the active rows, nothing changes, SaveChangesAsync
            // returns 0 and the result is unsuccessful.
            int result = await db.SaveChangesAsync();
            if (result > 0)
            {
                return ServiceResult.GetSuccessful();
            }

            return ServiceResult.GetUnSuccessful();
        }
        public async static Task<ServiceResult> AddSwaggerAccessIpListByUserIdAsync(int userId, string ipAddress)
        {
            var db = DbInstance;
            db.SwaggerUserIPsAccess.Add(new SwaggerUserIPsAccess
            {
                UserId = userId,
                IpAddress = ipAddress,
                CreatedByUserName = CurrentUserInfo.UserName,
                CreatedByUserId = CurrentUserInfo.UserId,
                CreateDate = DateTime.Now,
                IsDeleted = false
            });
            var r = db.SaveChanges();
            if (r > 0)
            {
                return ServiceResult.GetSuccessful();
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Added);
        }

        public async static Task<ServiceResult> RemoveSwaggerAccessIpListByUserIdAsync(int swaggerUserIPsAccessId)
        {
            var db = DbInstance;
            var selectedAccess = db.SwaggerUserIPsAccess.FirstOrDefault(p => p.SwaggerUserIPsAccessId == swaggerUserIPsAccessId);
            // A row already marked deleted is reported the same way as a missing one, so removing
            // it twice fails the second time.
            if (selectedAccess == null  || selectedAccess.IsDeleted.IsTrue())
            {
                return ServiceResult.GetUnSuccessful("دسترسی مورد نظر یافت نشد");
            }
            
            // Soft delete: the row stays, and SwaggerAccessIpListByUserIdAsync filters it out by
            // IsDeleted.
            selectedAccess.IsDeleted = true;

            int r = db.SaveChanges();
            if (r > 0)
            {
                return ServiceResult.GetSuccessful();
            }

            return ServiceResult.GetUnSuccessful();
        }
    }
}
