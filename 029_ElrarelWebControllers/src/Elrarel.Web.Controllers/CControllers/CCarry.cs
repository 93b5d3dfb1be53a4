/*
 * Stores and reads freight carry records through the entity context. Save copies the incoming
 * record into a new entity and writes it. It then logs the input under the current user name and
 * passes the new id to SaveCarryType, which writes one link row per carry type inside its own
 * context and transaction. The Get methods return unexecuted queries over carry types, application
 * pages, a single carry record and its linked types, so they run when the caller enumerates them.
 */
namespace Elrarel.Web.Controllers.CControllers
{
    using Elrarel.Monitoring;
    using Elrarel.Share;
    using Elrarel.Share.Extensions;
    using Elrarel.Web.DAL;
    using Elrarel.Web.Share;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CCarry
    {
        /// <summary>
        /// Each access creates a fresh context, so two reads of this property never share tracked
        /// entities or a transaction.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }

        /// <summary>
        /// انجام عمليات ذخيره سازي بار
        /// </summary>
        /// <param name="carry"> اطلاعات بار </param>
        /// <returns></returns>
        public static ServiceResult Save(CarryInformations carry,int[] carryTypeIds)
        {
            ElrarelEntities dbContext = DbInstance;

            var carries = dbContext.CarryInformations.AsQueryable();

            // Only the listed fields are copied onto a new entity; CarryInformationId is left
            // unset, and the key assigned on SaveChanges is read back from newCarry below.
            CarryInformations newCarry = new CarryInformations { 
                PlateNo = carry.PlateNo,
                CarryDate = carry.CarryDate,
                StartCarryTime = carry.StartCarryTime,
                EndCarryTime = carry.EndCarryTime,
                StartRegionId = carry.StartRegionId,
                EndRegionId = carry.EndRegionId,
                StartPhone = carry.StartPhone,
                EndPhone = carry.EndPhone,
                CarryOther = carry.CarryOther,
                CompanyId = carry.CompanyId
            };

            dbContext.CarryInformations.Add(newCarry);

            // SaveChanges returns the count of written entries; zero means the record was not
            // stored, and the method returns before logging.
            int statusCode = dbContext.SaveChanges();

            if (statusCode == 0)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }

            // The log entry holds the original argument and the type ids, not the copied entity.
            new { carry, carryTypeIds }.InsertLog(Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);

            // The returned result depends only on the first SaveChanges; the type rows are written
            // afterwards in a separate context and transaction.
            var saveCarryType = SaveCarryType(newCarry.CarryInformationId, carryTypeIds);

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }

        #region Save

        /// <summary>
        /// ذخيره سازي مجوز حمل و نقل
        /// </summary>
        /// <param name="carryInformationId"></param>
        /// <param name="carryTypeIds"></param>
        /// <returns></returns>
        public static ServiceResult SaveCarryType(int carryInformationId, int[] carryTypeIds)
        {
            // Example: ids {3, 5} give two rows, SaveChanges returns 2 and the transaction
            // commits. An empty array writes nothing, returns 0 and rolls back as unsuccessful. A
            // null array throws in the loop, and the catch turns that into a rollback and an
            // unsuccessful result.
            using (ElrarelEntities dbContext = DbInstance)
            using (var transaction = dbContext.Database.BeginTransaction())
            {

            try
            {
                List<CarryInTypes> carryTypes = new List<CarryInTypes>();

                foreach (var carryInTypes in carryTypeIds)
                {
                    CarryInTypes carryType = new CarryInTypes
                    {
                        CarryInformationId = carryInformationId,
                        CarryId = carryInTypes
                    };

                    carryTypes.Add(carryType);
                }

                dbContext.CarryInTypes.AddRange(carryTypes);

                int statusCode = dbContext.SaveChanges();

                if (statusCode > 0)
                {
                    transaction.Commit();
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
                else
                {
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
                }
            }
            catch (Exception)
            {
                transaction.Rollback();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// Returns a deferred projection of every carry type's id and title; the query runs when
        /// the caller enumerates it.
        /// </summary>
        public static object GetListCarryType()
        {
            ElrarelEntities dbContext = DbInstance;

            return dbContext.CarryTypes.Select(p => new { CarryTypeId = p.CarryTypeId, Title = p.Title });
        }

        public static IQueryable GetList()
        {
            return null;
        }

        /// <summary>
        /// لیست تمام منوها
        /// </summary>
        /// <returns></returns>
        public static object GetListApplicationPages()
        {
            ElrarelEntities dbContext = DbInstance;

            // The query is returned unfiltered and unexecuted, covering all pages.
            var result = dbContext.ApplicationPages.AsQueryable();

            return result;
        }

        /// <summary>
        /// دریافت بار بر اساس آیدی مجوز حمل بار
        /// </summary>
        /// <param name="carryInformationId"></param>
        /// <returns></returns>
        public static object GetByInformationId(int carryInformationId)
        {
            ElrarelEntities dbContext = DbInstance;

            var carry = dbContext.CarryInformations.Where(p => p.CarryInformationId == carryInformationId);

            // The plate string is cut into fixed slices of 2, 2, 3 and 2 characters, so
            // "123456789" gives "12", "34", "567" and "89"; the other fields pass through
            // unchanged.
            var result = carry.Select(p => new
            {
                CarryInformationId = p.CarryInformationId,
                OnePlateNo = p.PlateNo.ToString().Substring(0, 2),
                TwoPlateNo = p.PlateNo.ToString().Substring(2, 2),
                ThreePlateNo = p.PlateNo.ToString().Substring(4, 3),
                IranPlateNo = p.PlateNo.ToString().Substring(7, 2),
                CarryDate = p.CarryDate,
                StartCarryTime = p.StartCarryTime,
                EndCarryTime = p.EndCarryTime,
                StartRegionId = p.StartRegionId,
                EndRegionId = p.EndRegionId,
                StartPhone = p.StartPhone,
                EndPhone = p.EndPhone,
                CarryOther = p.CarryOther,
                CompanyId = p.CompanyId
            });

            return result;
        }


        /// <summary>
        /// دریافت مجوز حمل بر اساس آدی داده شده
        /// </summary>
        /// <param name="carryInformationId"></param>
        /// <returns></returns>
        public static object GetCarryByInformationId(int carryInformationId)
        {
            ElrarelEntities dbContext = DbInstance;

            try
            {
                // Each link row for the given record is reduced to its CarryId, exposed as Types;
                // a record with no rows gives an empty sequence.
                var carry = dbContext.CarryInTypes.Where(p => p.CarryInformationId == carryInformationId)                
                    .Select(p => new
                {
                    Types = p.CarryId
                });

                return carry;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

    }
}
