/*
 * Persists Motorcycles rows, using the pair of plate number and VIN as the lookup key. Add returns
 * an existing row with that pair, or inserts the given model. Edit copies fields from a
 * MotorcycleLicensing record onto the matching row and saves it. Both methods take one context
 * from the context property into a local variable and save inside an explicit transaction, which
 * is committed only when rows were affected.
 */
using Elrarel.Web.DAL;
using System;
using System.Data.Entity;
using System.Linq;

namespace Elrarel.MotorcycleProxy.Services
{
    public class MotorcycleService
    {
        /// <summary>
        /// Each read builds a new ElrarelEntities. Reading it twice in one method would give two
        /// unrelated contexts, and a save on one would ignore changes tracked by the other.
        /// </summary>
        static ElrarelEntities context => new ElrarelEntities();

        public static Motorcycles Add(Motorcycles model)
        {
            var result = context;
            // A match needs both PlateNo and VIN to be equal. When found, the stored entity is
            // returned, not the passed model, and nothing is written.
            var f = result.Motorcycles.Where(m => m.PlateNo == model.PlateNo && m.VIN == model.VIN).FirstOrDefault();
            if (f != null)
                return f;
            result.Motorcycles.Add(model);

            using (var transaction = result.Database.BeginTransaction())
            {
                try
                {
                    var i = result.SaveChanges();
                    // If zero rows are affected, the method returns null without committing, so
                    // the transaction ends uncommitted when disposed.
                    if (i > 0)
                    {
                        transaction.Commit();
                        return model;
                    }
                    return null;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns null when no row matches the record's PlateNo and Vin. Otherwise it returns the
        /// updated tracked entity.
        /// </summary>
        public static Motorcycles Edit(MotorcycleLicensing model, string motorcycleModel, bool isOwner, string username)
{
			var result = context;
			var found = result.Motorcycles.Where(m => m.PlateNo == model.PlateNo && m.VIN == model.Vin).FirstOrDefault();
			if (found == null)
			{
				return null;
			}
			else
			{
				found.Model = motorcycleModel;
				// Driver_Phone is set again from PhoneNumber further down, so the saved value is
				// PhoneNumber, not MobileNumber.
				found.Driver_Phone = model.MobileNumber;
				found.EngineTypeId = model.EngineTypeId;
				found.UsageID = model.UsageID;
				found.AccountCardNumber = model.AccountCardNumber;
				found.AccountDocRegNum = model.AccountDocRegNum;
				found.AccountGuildIdInt = model.AccountGuildIdInt;
				found.AccountIsOwner = model.AccountIsOwner;
				found.AccountNationalCode = model.AccountNationalCode;
				found.AccountShebaNo = model.AccountShebaNo;
				found.Capacity = model.Capacity;
				found.ChassisNumber = model.ChassisNumber;
				found.Driver_FullName = model.FullName;
				found.Driver_BirthDate = model.BirthDate;
				found.Driver_NationalCode = model.NationalCode;
				found.Driver_DegreeEducationID = model.DegreeEducationId;
				found.Driver_PhysicalConditionID = model.PhysicalConditionId;
				found.Driver_SacrificialStatusID = model.SacrificialStatusId;
				found.Driver_MilarityServiceStatusID = model.MilitaryServiceStatusId;
				found.Driver_Phone = model.PhoneNumber;
				found.AccountCardNumber = model.AccountCardNumber;
				found.AccountDocRegNum = model.AccountDocRegNum;
				found.AccountGuildIdInt = model.AccountGuildIdInt;
				found.AccountIsOwner = model.AccountIsOwner;
				found.AccountNationalCode = model.AccountNationalCode;
				found.AccountShebaNo = model.AccountShebaNo;
				found.Capacity = model.Capacity;
				found.ChassisNumber = model.ChassisNumber;
				found.Color = model.Color;
				found.EngineNumber = model.EngineNumber;
				// VIN and PlateNo receive the same values used in the lookup, so the key pair of
				// the found row does not change.
				found.VIN = model.Vin;
				found.PlateNo = model.PlateNo;
				found.Type = model.Type;
				found.Tip = model.Tip;
				found.System = model.System;
				// When isOwner is true, the same person's details are also copied into the Owner_
				// columns, making owner and driver share birth and status data.
				if (isOwner)
				{
					found.Owner_BirthDate = model.BirthDate;
					found.Owner_BirthStateId = model.BirthStateId;
					found.Owner_BirthCityId = model.BirthCityId;
					found.Owner_DegreeEducationID = model.DegreeEducationId;
					found.Owner_PhysicalConditionID = model.PhysicalConditionId;
					found.Owner_SacrificialStatusID = model.SacrificialStatusId;
					found.Owner_MilarityServiceStatusID = model.MilitaryServiceStatusId;
					found.AccountCardNumber = model.AccountCardNumber;
				}
				// Marks the whole entity as modified, so every mapped column is written, not only
				// those whose values changed.
				result.Entry(found).State = EntityState.Modified;
				using (var transaction = result.Database.BeginTransaction())
				{
					try
					{
						// Convert.ToBoolean on the affected-row count is true for any non-zero
						// count, for example 1, so zero rows returns null without a commit.
						if (Convert.ToBoolean(result.SaveChanges()))
						{
							transaction.Commit();
							return found;
						}
						return null;
					}
					catch (Exception e)
					{
						transaction.Rollback();
						throw e;
					}
				}
			}
		}
    }
}
