/*
 * Reads and writes the freight-terminal tables through Entity Framework, as a set of static
 * methods that each build one fresh database context and do all their work on it. The list methods
 * project rows into anonymous shapes or models without change tracking. The write methods share
 * one pattern: check the model's data annotations with ValidateModel, check that referenced rows
 * exist and are not soft-deleted, create a row when the id is 0 or load and update it otherwise,
 * then save once. Every write returns a ServiceResult, and any exception is logged through
 * ElmahLog and turned into the general failure message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Terminals.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.Terminals.Services
{
    /// <summary>
    /// Freight terminals: terminals, transport companies (TCompanies) with their store rooms and vehicles,
    /// customers and their addresses, drivers, cargoes and the carriers that take them between terminals.
    /// </summary>
    public class TerminalsService
    {
        #region Instances

        /// <summary>
        /// Each read builds a new context, so every method reads this once into a local and runs
        /// all its queries and its SaveChanges on that one instance; reading it twice would give
        /// two contexts that do not share tracked entities.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        #endregion

        #region Lists

        /// <summary>
        /// Lists each province once, ordered by name, for a province picker.
        /// </summary>
        public static async Task<object> ProvincesCitiesListAsync()
        {
            var db = DbInstance;
            // The view carries city columns as well, so Distinct over only the three province
            // fields collapses its rows to one per province.
            return await db.vwProvinceCities.AsNoTracking()
                .Select(p => new { p.ProvinceId, p.ProvinceName, p.ProvinceIranCode })
                .Distinct()
                .OrderBy(p => p.ProvinceName)
                .ToListAsync();
        }

        /// <summary>
        /// Lists the cities whose province has the given code, ordered by city name; an unknown
        /// code gives an empty list.
        /// </summary>
        public static async Task<object> CitiesListAsync(string provinceIranCode)
        {
            var db = DbInstance;
            return await db.vwProvinceCities.AsNoTracking()
                .Where(p => p.ProvinceIranCode == provinceIranCode)
                .OrderBy(p => p.CityName)
                .Select(p => new { p.CityId, p.CityName, p.CityIranCode })
                .ToListAsync();
        }

        /// <summary>
        /// Soft-deleted types are left out; the != true test also keeps rows whose flag is null.
        /// </summary>
        public static async Task<object> CargoTypesListAsync()
        {
            var db = DbInstance;
            return await db.CargoTypes.AsNoTracking()
                .Where(p => p.IsDeleted != true)
                .Select(p => new { p.CargoTypeId, p.Title })
                .ToListAsync();
        }

        public static async Task<object> CargoPackingsListAsync()
        {
            var db = DbInstance;
            return await db.CargoPackings.AsNoTracking()
                .Where(p => p.IsDeleted != true)
                .Select(p => new { p.CargoPackingId, p.Title })
                .ToListAsync();
        }

        public static async Task<object> CustomerTypesListAsync()
        {
            var db = DbInstance;
            return await db.CustomerTypes.AsNoTracking()
                .Where(p => p.IsDeleted != true)
                .Select(p => new { p.CustomerTypeId, p.Title })
                .ToListAsync();
        }

        /// <summary>
        /// Lists the invoice item types that apply right now, with their amounts.
        /// </summary>
        public static async Task<object> CargoInvoiceItemTypesListAync()
        {
            var db = DbInstance;
            var now = DateTime.Now;
            // Both bounds of the active window are optional and inclusive: with ActiveFrom set to
            // the first of a month, ActiveTo null and now later than that, the type is listed;
            // with ActiveTo already in the past it is not.
            return await db.CargoInvoiceItemTypes.AsNoTracking()
                .Where(p => p.IsActive == true && p.IsDeleted != true &&
                            (p.ActiveFrom == null || p.ActiveFrom <= now) &&
                            (p.ActiveTo == null || p.ActiveTo >= now))
                .Select(p => new { p.CargoInvoiceItemTypeId, p.Title, p.Amount, p.Descriptions })
                .ToListAsync();
        }

        /// <summary>Active terminals with their city; a query, so that the grid pages it.</summary>
        public static async Task<object> ActiveTerminalsListAsync()
        {
            var db = DbInstance;
            // A left join keeps a terminal whose CityId has no row in the view; its city and
            // province fields come back null.
            return from t in db.Terminals.AsNoTracking()
                   join c in db.vwProvinceCities on t.CityId equals c.CityId into cities
                   from c in cities.DefaultIfEmpty()
                   where t.IsActive == true && t.IsDeleted != true
                   select new
                   {
                       t.TerminalId,
                       t.TerminalName,
                       t.CityId,
                       c.CityName,
                       c.CityIranCode,
                       c.ProvinceName
                   };
        }

        /// <summary>
        /// The user is matched against the UserName of the company that owns each store room, so a
        /// user sees only the store rooms of their own company.
        /// </summary>
        public static async Task<object> StoreRoomsListByTCompanyAsync(string user)
        {
            var db = DbInstance;
            return await db.StoreRooms.AsNoTracking()
                .Where(p => p.TCompanies.UserName == user && p.IsDeleted != true)
                .Select(p => new StoreRoomModel
                {
                    StoreRoomId = p.StoreRoomId,
                    StoreRoomName = p.StoreRoomName,
                    TerminalId = p.TerminalId,
                    Phone = p.Phone,
                    ManagerName = p.ManagerName,
                    ManagerMobileNumber = p.ManagerMobileNumber,
                    AgentName = p.AgentName,
                    AgentMobileNumber = p.AgentMobileNumber
                })
                .ToListAsync();
        }

        /// <summary>
        /// Lists a customer's addresses by the customer's national code, joined to the city view
        /// for names and codes.
        /// </summary>
        public static async Task<object> CustomerAddressesListByNationalCodeAsync(string nationalCode)
        {
            var db = DbInstance;
            // The left join keeps addresses whose city is not in the view, with null city fields.
            return await (from a in db.CustomerAddresses.AsNoTracking()
                          join c in db.vwProvinceCities on a.CityId equals c.CityId into cities
                          from c in cities.DefaultIfEmpty()
                          where a.Customers.NationalCode == nationalCode && a.IsDeleted != true
                          select new
                          {
                              a.CustomerAddressId,
                              a.CustomerId,
                              c.CityIranCode,
                              c.CityName,
                              c.ProvinceName,
                              a.Address,
                              a.PostalCode,
                              a.MobileNumber,
                              a.Phone,
                              a.IsMainAddress,
                              a.IsSelfAddress,
                              a.Description
                          }).ToListAsync();
        }

        /// <summary>
        /// Searches non-deleted transport companies; a blank search returns all of them.
        /// </summary>
        public static async Task<object> CompanyBySearchListAsync(string searchParam)
        {
            var db = DbInstance;
            var query = db.TCompanies.AsNoTracking().Where(p => p.IsDeleted != true);
            if (!searchParam.IsNullOrEmptyOrWhiteSpace())
            {
                // The name is a substring match while the other three fields must match exactly:
                // "123" finds a company whose name contains "123" or whose national id, manager
                // code or mobile is exactly "123".
                query = query.Where(p => p.CompanyName.Contains(searchParam) || p.NationalId == searchParam ||
                                         p.ManagerNationalCode == searchParam || p.MobileNumber == searchParam);
            }
            return await query
                .Select(p => new
                {
                    CompanyId = p.TCompanyId,
                    p.CompanyName,
                    p.NationalId,
                    p.ManagerName,
                    p.ManagerNationalCode,
                    p.MobileNumber,
                    p.Phone
                })
                .ToListAsync();
        }

        #endregion

        #region Terminals and store rooms

        /// <summary>
        /// Creates a terminal when TerminalId is 0, otherwise renames and relocates an existing
        /// one; the city comes from its code.
        /// </summary>
        public static async Task<ServiceResult> TerminalRegisterUpdateAsync(TerminalRegisterUpdateModel param)
        {
            // ValidateModel returns an empty string only when the model passes its annotations, so
            // any other value is the message to return.
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            try
            {
                var db = DbInstance;
                // A result of 0 is how the city lookup reports an unknown code, and the method
                // stops before anything is added.
                var cityId = await ValidatorsService.CityIdByCityCodeAsync(param.CityIranCode);
                if (cityId == 0)
                    return ServiceResult.GetUnSuccessful("شهر مورد نظر یافت نشد");

                Web.DAL.Terminals terminal;
                if (param.TerminalId == 0)
                {
                    var now = DateTime.Now;
                    terminal = new Web.DAL.Terminals
                    {
                        TerminalGUID = Guid.NewGuid(),
                        IsActive = true,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    // The new entity is added before its name and city are set; this is fine
                    // because nothing reaches the database until SaveChangesAsync.
                    db.Terminals.Add(terminal);
                }
                else
                {
                    // A soft-deleted terminal cannot be updated; it gives the same not-found
                    // failure as a missing one.
                    terminal = await db.Terminals.FirstOrDefaultAsync(p => p.TerminalId == param.TerminalId && p.IsDeleted != true);
                    if (terminal == null)
                        return ServiceResult.GetUnSuccessful("پایانه مورد نظر یافت نشد");
                }
                terminal.TerminalName = param.TerminalName;
                terminal.CityId = cityId;

                await db.SaveChangesAsync();
                // For a new terminal the key is only known after the save, so the id returned here
                // is the one the database generated.
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, terminal.TerminalId);
            }
            catch (Exception ex)
            {
                // Failures from any step, including the lookups, end here and the caller gets only
                // the general failure message.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>Marks a terminal deleted.</summary>
        public static async Task<ServiceResult> TerminalDeleteAsync(TerminalRegisterUpdateModel param)
        {
            try
            {
                var db = DbInstance;
                // Deleting an already deleted terminal gives the not-found failure, so the deleted
                // date is set once.
                var terminal = await db.Terminals.FirstOrDefaultAsync(p => p.TerminalId == param.TerminalId && p.IsDeleted != true);
                if (terminal == null)
                    return ServiceResult.GetUnSuccessful("پایانه مورد نظر یافت نشد");

                // The row stays in the table; every query in this class skips it through its
                // IsDeleted != true filter.
                terminal.IsDeleted = true;
                terminal.DeletedDate = DateTime.Now;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, terminal.TerminalId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Creates or updates a store room of the transport company owned by the requesting user.
        /// </summary>
        public static async Task<ServiceResult> StoreRoomRegisterRegisterUpdateByTCompanyAsync(StoreRoomRegisterUpdateModel param)
        {
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            try
            {
                var db = DbInstance;
                // The company is found by the requester's user name; a user without a company
                // cannot register store rooms.
                var company = await db.TCompanies.FirstOrDefaultAsync(p => p.UserName == param.RequestedBy && p.IsDeleted != true);
                if (company == null)
                    return ServiceResult.GetUnSuccessful("شرکت حمل و نقل برای این کاربر یافت نشد");
                // The target terminal must exist and not be soft-deleted, for a new store room as
                // well as for a move.
                if (!await db.Terminals.AnyAsync(p => p.TerminalId == param.TerminalId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("پایانه مورد نظر یافت نشد");

                StoreRooms storeRoom;
                if (param.StoreRoomId == 0)
                {
                    var now = DateTime.Now;
                    storeRoom = new StoreRooms
                    {
                        StoreToomGUID = Guid.NewGuid(),
                        TCompanyId = company.TCompanyId,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    db.StoreRooms.Add(storeRoom);
                }
                else
                {
                    // The lookup includes the company id, so a user can update only store rooms of
                    // their own company.
                    storeRoom = await db.StoreRooms.FirstOrDefaultAsync(p => p.StoreRoomId == param.StoreRoomId && p.TCompanyId == company.TCompanyId && p.IsDeleted != true);
                    if (storeRoom == null)
                        return ServiceResult.GetUnSuccessful("انبار مورد نظر یافت نشد");
                }
                storeRoom.StoreRoomName = param.StoreRoomName;
                // Updating the terminal moves the store room; the terminal check above covers the
                // new value.
                storeRoom.TerminalId = param.TerminalId;
                storeRoom.Phone = param.Phone;
                storeRoom.ManagerName = param.ManagerName;
                storeRoom.ManagerMobileNumber = param.ManagerMobileNumber;
                storeRoom.AgentName = param.AgentName;
                storeRoom.AgentMobileNumber = param.AgentMobileNumber;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, storeRoom.StoreRoomId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        #endregion

        #region Customers

        /// <summary>
        /// Finds a customer by national code; a blank code is rejected before any query.
        /// </summary>
        public static async Task<ServiceResult> CustomerByNationalCodeAsync(string nationalCode)
        {
            if (nationalCode.IsNullOrEmptyOrWhiteSpace())
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS_NATIONALCODE);
            return await CustomerAsync(p => p.NationalCode == nationalCode);
        }

        /// <summary>
        /// Finds a customer by mobile number; a blank number is rejected before any query.
        /// </summary>
        public static async Task<ServiceResult> CustomerByMobileNumberAsync(string mobileNumber)
        {
            if (mobileNumber.IsNullOrEmptyOrWhiteSpace())
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS_MOBILE);
            return await CustomerAsync(p => p.MobileNumber == mobileNumber);
        }

        /// <summary>
        /// Shared lookup for the two customer searches: the caller's filter is combined with the
        /// not-deleted filter and the first match is projected with its customer type title.
        /// </summary>
        private static async Task<ServiceResult> CustomerAsync(System.Linq.Expressions.Expression<Func<Customers, bool>> filter)
        {
            var db = DbInstance;
            var customer = await db.Customers.AsNoTracking()
                .Where(p => p.IsDeleted != true)
                .Where(filter)
                .Select(p => new
                {
                    p.CustomerId,
                    p.FullName,
                    p.NationalCode,
                    p.MobileNumber,
                    p.BirthDate,
                    p.CustomerTypeId,
                    CustomerType = p.CustomerTypes.Title
                })
                .FirstOrDefaultAsync();
            if (customer == null)
                return ServiceResult.GetUnSuccessful("مشتری مورد نظر یافت نشد");
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, customer);
        }

        /// <summary>
        /// Creates or updates a customer, finding an existing one by id, then national code, then
        /// mobile number.
        /// </summary>
        public static async Task<ServiceResult> CustomerRegisterUpdateAsync(CustomerRegisterUpdateModel param)
        {
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            // The national code is optional, but when given it must pass ValidateNationalCode.
            if (!param.NationalCode.IsNullOrEmptyOrWhiteSpace() && !param.NationalCode.ValidateNationalCode())
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS_NATIONALCODE);
            try
            {
                var db = DbInstance;
                var customers = db.Customers.Where(p => p.IsDeleted != true);
                Customers customer;
                // When no id is sent, a customer whose national code (or, without a code, mobile
                // number) matches is updated instead of a second row being added: registering a
                // known national code overwrites that customer's name, mobile and birth date.
                if (param.CustomerId != 0)
                    customer = await customers.FirstOrDefaultAsync(p => p.CustomerId == param.CustomerId);
                else if (!param.NationalCode.IsNullOrEmptyOrWhiteSpace())
                    customer = await customers.FirstOrDefaultAsync(p => p.NationalCode == param.NationalCode);
                else
                    customer = await customers.FirstOrDefaultAsync(p => p.MobileNumber == param.MobileNumber);

                if (customer == null)
                {
                    // Only an explicit id that is not found fails; a failed code or mobile lookup
                    // falls through to creating a new customer.
                    if (param.CustomerId != 0)
                        return ServiceResult.GetUnSuccessful("مشتری مورد نظر یافت نشد");
                    var now = DateTime.Now;
                    customer = new Customers
                    {
                        CustomerGUID = Guid.NewGuid(),
                        IsActive = true,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    db.Customers.Add(customer);
                }
                customer.FullName = param.FullName;
                customer.NationalCode = param.NationalCode;
                customer.MobileNumber = param.MobileNumber;
                customer.BirthDate = param.BirthDate;
                // A customer type of 0 means none and is stored as null.
                customer.CustomerTypeId = param.CustomerTypeId == 0 ? (int?)null : param.CustomerTypeId;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, customer.CustomerId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Creates or updates an address of a customer, with the city resolved from its code.
        /// </summary>
        public static async Task<ServiceResult> CustomerAddressRegisterUpdateAsync(CustomerAddressRegisterUpdateModel param)
        {
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            try
            {
                var db = DbInstance;
                // The customer must exist before the city is resolved, so a missing customer is
                // reported first.
                if (!await db.Customers.AnyAsync(p => p.CustomerId == param.CustomerId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("مشتری مورد نظر یافت نشد");
                var cityId = await ValidatorsService.CityIdByCityCodeAsync(param.CityIranCode);
                if (cityId == 0)
                    return ServiceResult.GetUnSuccessful("شهر مورد نظر یافت نشد");

                CustomerAddresses address;
                if (param.CustomerAddressId == 0)
                {
                    var now = DateTime.Now;
                    address = new CustomerAddresses
                    {
                        CustomerAddressGUID = Guid.NewGuid(),
                        CustomerId = param.CustomerId,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    db.CustomerAddresses.Add(address);
                }
                else
                {
                    // The lookup also matches CustomerId, so an address can be updated only
                    // through the customer it belongs to.
                    address = await db.CustomerAddresses.FirstOrDefaultAsync(p => p.CustomerAddressId == param.CustomerAddressId && p.CustomerId == param.CustomerId && p.IsDeleted != true);
                    if (address == null)
                        return ServiceResult.GetUnSuccessful("آدرس مورد نظر یافت نشد");
                }
                address.CityId = cityId;
                address.Address = param.Address;
                address.PostalCode = param.PostalCode;
                address.MobileNumber = param.MobileNumber;
                address.Phone = param.Phone;
                // Both flags are copied as sent; other addresses of the customer are not changed
                // here.
                address.IsMainAddress = param.IsMainAddress;
                address.IsSelfAddress = param.IsSelfAddress;
                address.Description = param.Description;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, address.CustomerAddressId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        #endregion

        #region Vehicles and drivers

        /// <summary>
        /// Finds a non-deleted vehicle by plate number and projects its details.
        /// </summary>
        public static async Task<ServiceResult> VehicleByPlateNoAsync(int plateNo)
        {
            var db = DbInstance;
            var vehicle = await db.Vehicles.AsNoTracking()
                .Where(p => p.PlateNo == plateNo && p.IsDeleted != true)
                .Select(p => new
                {
                    p.VehicleId,
                    p.VIN,
                    p.PlateNo,
                    p.System,
                    Style = p.StyleTip,
                    p.Color,
                    p.Model,
                    p.OwnerName,
                    p.OwnerCellPhone,
                    p.OwnerNationalCode
                })
                .FirstOrDefaultAsync();
            if (vehicle == null)
                return ServiceResult.GetUnSuccessful("خودرویی با این پلاک یافت نشد");
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, vehicle);
        }

        /// <summary>Registers or updates a vehicle and adds it to the fleet of the requesting user's transport company.</summary>
        public static async Task<ServiceResult> VehicleRegisterUpdateAsync(VehicleRegisterUpdateModel param)
        {
            // Validation runs before the plate check, so annotation messages come back first.
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            // The plate number must be nine digits long when written out: 123456789 passes,
            // 12345678 fails.
            if (param.PlateNo.ToString().Length != 9)
                return ServiceResult.GetUnSuccessful("فرمت پلاک اشتباه است");
            try
            {
                var db = DbInstance;
                var now = DateTime.Now;
                Vehicles vehicle;
                // Without an id, an existing vehicle must match both plate and VIN; the same plate
                // with another VIN makes a new vehicle.
                if (param.VehicleId != 0)
                    vehicle = await db.Vehicles.FirstOrDefaultAsync(p => p.VehicleId == param.VehicleId && p.IsDeleted != true);
                else
                    vehicle = await db.Vehicles.FirstOrDefaultAsync(p => p.PlateNo == param.PlateNo && p.VIN == param.VIN && p.IsDeleted != true);

                if (vehicle == null)
                {
                    // Only an explicit id that is not found fails; a failed plate and VIN lookup
                    // creates a vehicle instead.
                    if (param.VehicleId != 0)
                        return ServiceResult.GetUnSuccessful("خودروی مورد نظر یافت نشد");
                    vehicle = new Vehicles
                    {
                        VehicleGUID = Guid.NewGuid(),
                        IsDeleted = false,
                        RequestByUser = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    db.Vehicles.Add(vehicle);
                }
                vehicle.VIN = param.VIN;
                vehicle.PlateNo = param.PlateNo;
                vehicle.System = param.System;
                vehicle.StyleTip = param.Style;
                vehicle.Color = param.Color;
                // A blank model is stored as null, otherwise the text is converted to an integer.
                vehicle.Model = param.Model.IsNullOrEmptyOrWhiteSpace() ? (int?)null : param.Model.ToInt32(false);
                vehicle.OwnerName = param.OwnerName;
                vehicle.OwnerCellPhone = param.OwnerCellPhone;
                vehicle.OwnerNationalCode = param.OwnerNationalCode;

                // The vehicle is linked to the requester's company only when the requester owns
                // one; without a company the vehicle is saved unlinked.
                var company = await db.TCompanies.FirstOrDefaultAsync(p => p.UserName == param.RequestedBy && p.IsDeleted != true);
                // A new vehicle still has id 0 here, which skips the link query since it cannot be
                // linked yet; an existing one gets a link only when none that is not deleted
                // exists.
                if (company != null && (vehicle.VehicleId == 0 ||
                    !await db.TCompanyVehicles.AnyAsync(p => p.TCompanyId == company.TCompanyId && p.VehicleId == vehicle.VehicleId && p.IsDeleted != true)))
                {
                    // The link holds the vehicle entity rather than its id, so for a new vehicle
                    // the generated key is filled into the link during the same save.
                    db.TCompanyVehicles.Add(new TCompanyVehicles
                    {
                        TCompanyId = company.TCompanyId,
                        Vehicles = vehicle,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    });
                }

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, vehicle.VehicleId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>
        /// Finds a driver by national code; a blank code is rejected before any query.
        /// </summary>
        public static async Task<ServiceResult> DriverByNationalCodeAsync(string nationalCode)
        {
            if (nationalCode.IsNullOrEmptyOrWhiteSpace())
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS_NATIONALCODE);
            var db = DbInstance;
            var driver = await db.Drivers.AsNoTracking()
                .Where(p => p.NationalCode == nationalCode && p.IsDeleted != true)
                .Select(p => new { p.DriverId, p.Name, p.Family, p.NationalCode, p.MobileNumber, p.BirthDate })
                .FirstOrDefaultAsync();
            if (driver == null)
                return ServiceResult.GetUnSuccessful("راننده مورد نظر یافت نشد");
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, driver);
        }

        /// <summary>
        /// Creates or updates a driver; unlike customers, a national code is required and must pass
        /// ValidateNationalCode.
        /// </summary>
        public static async Task<ServiceResult> DriverRegisterUpdateAsync(DriverRegisterUpdateModel param)
        {
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            if (!param.NationalCode.ValidateNationalCode())
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS_NATIONALCODE);
            try
            {
                var db = DbInstance;
                Drivers driver;
                // Without an id, an existing driver with the same national code is updated instead
                // of a duplicate being added.
                if (param.DriverId != 0)
                    driver = await db.Drivers.FirstOrDefaultAsync(p => p.DriverId == param.DriverId && p.IsDeleted != true);
                else
                    driver = await db.Drivers.FirstOrDefaultAsync(p => p.NationalCode == param.NationalCode && p.IsDeleted != true);

                if (driver == null)
                {
                    // Only an explicit id that is not found fails; otherwise a new driver is
                    // created.
                    if (param.DriverId != 0)
                        return ServiceResult.GetUnSuccessful("راننده مورد نظر یافت نشد");
                    var now = DateTime.Now;
                    driver = new Drivers
                    {
                        DriverGUID = Guid.NewGuid(),
                        IsDeleted = false,
                        RequestedBy = param.RequestedBy,
                        CreateDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    db.Drivers.Add(driver);
                }
                driver.Name = param.Name;
                driver.Family = param.Family;
                driver.NationalCode = param.NationalCode;
                driver.MobileNumber = param.MobileNumber;
                driver.BirthDate = param.BirthDate;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, driver.DriverId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        #endregion

        #region Companies

        /// <summary>Registers or updates a transport company; a new one belongs to the user who registers it.</summary>
        public static async Task<ServiceResult> CompanyRegisterUpdateAsync(TCompanyRegisterUpdateModel param)
        {
            // The manager's national code is optional, but when given it must pass
            // ValidateNationalCode.
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            if (!param.ManagerNationalCode.IsNullOrEmptyOrWhiteSpace() && !param.ManagerNationalCode.ValidateNationalCode())
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS_NATIONALCODE);
            try
            {
                var db = DbInstance;
                TCompanies company;
                if (param.CompanyId == 0)
                {
                    // A new company is rejected when a non-deleted one already has the same
                    // national id; a blank national id skips this check.
                    if (!param.NationalId.IsNullOrEmptyOrWhiteSpace() &&
                        await db.TCompanies.AnyAsync(p => p.NationalId == param.NationalId && p.IsDeleted != true))
                        return ServiceResult.GetUnSuccessful("شرکتی با این شناسه ملی قبلا ثبت شده است");
                    var now = DateTime.Now;
                    company = new TCompanies
                    {
                        TCompanyGUID = Guid.NewGuid(),
                        UserName = param.RequestedBy,
                        IsActive = true,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    };
                    db.TCompanies.Add(company);
                }
                else
                {
                    // An update keeps the existing owner and changes only the fields set below.
                    company = await db.TCompanies.FirstOrDefaultAsync(p => p.TCompanyId == param.CompanyId && p.IsDeleted != true);
                    if (company == null)
                        return ServiceResult.GetUnSuccessful("شرکت مورد نظر یافت نشد");
                }
                company.CompanyName = param.CompanyName;
                company.NationalId = param.NationalId;
                company.ManagerName = param.ManagerName;
                company.ManagerNationalCode = param.ManagerNationalCode;
                company.MobileNumber = param.MobileNumber;
                company.Phone = param.Phone;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, company.TCompanyId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        #endregion

        #region Cargoes

        /// <summary>
        /// Registers a cargo between two store rooms and two customer addresses, with its invoice
        /// items, in one save.
        /// </summary>
        public static async Task<ServiceResult> RegisterCargoAsync(CargoModel param)
        {
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            try
            {
                var db = DbInstance;
                // The four referenced rows are checked in a fixed order, and the first missing one
                // decides the failure message.
                if (!await db.StoreRooms.AnyAsync(p => p.StoreRoomId == param.FromStoreRoomId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("انبار مبدا یافت نشد");
                if (!await db.StoreRooms.AnyAsync(p => p.StoreRoomId == param.ToStoreRoomId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("انبار مقصد یافت نشد");
                if (!await db.CustomerAddresses.AnyAsync(p => p.CustomerAddressId == param.FromCustomerAddressId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("آدرس فرستنده یافت نشد");
                if (!await db.CustomerAddresses.AnyAsync(p => p.CustomerAddressId == param.ToCustomerAddressId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("آدرس گیرنده یافت نشد");
                // A requester cannot reuse a reference number on a non-deleted cargo, so sending
                // the same request twice gives a failure instead of a second cargo.
                if (await db.Cargoes.AnyAsync(p => p.CreatedBy == param.RequestedBy && p.RegistererRefrenceNumber == param.RegistererRefrenceNumber && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("باری با این شماره مرجع قبلا ثبت شده است");

                var now = DateTime.Now;
                var cargo = new Cargoes
                {
                    CargoGUID = Guid.NewGuid(),
                    CargoCreateDate = now,
                    FromStoreRoomId = param.FromStoreRoomId,
                    ToStoreRoomId = param.ToStoreRoomId,
                    FromCustomerAddressId = param.FromCustomerAddressId,
                    ToCustomerAddressId = param.ToCustomerAddressId,
                    CargoWeight = param.CargoWeight,
                    CargoPackingId = param.CargoPackingId == 0 ? (int?)null : param.CargoPackingId,
                    CargoPackageCount = param.CargoPackageCount,
                    CargoTypeId = param.CargoTypeId == 0 ? (int?)null : param.CargoTypeId,
                    Volume = param.Volume,
                    CargoPrice = param.CargoPrice,
                    RegistererRefrenceDate = param.RegistererRefrenceDate,
                    RegistererRefrenceNumber = param.RegistererRefrenceNumber,
                    IsDeleted = false,
                    CreatedBy = param.RequestedBy,
                    CreatedDate = now,
                    RegYear = now.ToShamsiYear(),
                    RegMonth = now.ToShamsiMonth(),
                    RegDay = now.ToShamsiDay()
                };
                // A null item list is treated as empty, so a cargo can be registered without
                // invoice items.
                foreach (var item in param.CargoInvoiceItems ?? new List<CargoInvoiceItemModel>())
                {
                    // Items are added through the cargo's collection, so they are inserted with
                    // the cargo and get its generated key in the same save.
                    cargo.CargoInvoiceItems.Add(new CargoInvoiceItems
                    {
                        CargoInvoiceItemGUID = Guid.NewGuid(),
                        CargoInvoiceItemTypeId = item.CargoInvoiceItemTypeId,
                        Amount = item.Amount,
                        IsDeleted = false,
                        CreatedBy = param.RequestedBy,
                        CreatedDate = now,
                        RegYear = now.ToShamsiYear(),
                        RegMonth = now.ToShamsiMonth(),
                        RegDay = now.ToShamsiDay()
                    });
                }
                // The cargo and its items are saved together; a failure in the save leaves none of
                // them stored.
                db.Cargoes.Add(cargo);

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, cargo.CargoId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>Registers the vehicle and driver that take a cargo from one terminal to another, through the given cities.</summary>
        public static async Task<ServiceResult> RegisterCargoCarrierAsync(CargoCarrierModel param)
        {
            // Validator checks only the model's own properties, so the destination list items are
            // checked through their city codes below.
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            try
            {
                var db = DbInstance;
                // The cargo is loaded tracked because it is changed at the end to point to the new
                // carrier.
                var cargo = await db.Cargoes.FirstOrDefaultAsync(p => p.CargoId == param.CargoId && p.IsDeleted != true);
                if (cargo == null)
                    return ServiceResult.GetUnSuccessful("بار مورد نظر یافت نشد");
                if (!await db.Terminals.AnyAsync(p => p.TerminalId == param.FromTerminalId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("پایانه مبدا یافت نشد");
                if (!await db.Terminals.AnyAsync(p => p.TerminalId == param.ToTerminalId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("پایانه مقصد یافت نشد");
                if (!await db.Vehicles.AnyAsync(p => p.VehicleId == param.VehicleId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("خودروی مورد نظر یافت نشد");
                if (!await db.Drivers.AnyAsync(p => p.DriverId == param.DriverId && p.IsDeleted != true))
                    return ServiceResult.GetUnSuccessful("راننده مورد نظر یافت نشد");

                // CompanyId 0 means the carrier has no transport company and is stored as null.
                var now = DateTime.Now;
                var carrier = new CargoCarriers
                {
                    VehicleId = param.VehicleId,
                    DriverId = param.DriverId,
                    TCompanyId = param.CompanyId == 0 ? (int?)null : param.CompanyId,
                    FromTerminalId = param.FromTerminalId,
                    ToTerminalId = param.ToTerminalId,
                    StartDate = param.StartDate,
                    EndDate = param.EndDate,
                    IsDeleted = false,
                    CreatedBy = param.RequestedBy,
                    CreatedDate = now,
                    RegYear = now.ToShamsiYear(),
                    RegMonth = now.ToShamsiMonth(),
                    RegDay = now.ToShamsiDay()
                };
                foreach (var destination in param.CargoCarrierMiddleDestinations ?? new List<CargoCarrierMiddleDestinationModel>())
                {
                    // Each stop's city code is resolved in list order; the first unknown code
                    // returns its failure with that code, and since nothing has been saved yet, no
                    // carrier or stop is stored.
                    var cityId = await ValidatorsService.CityIdByCityCodeAsync(destination.CityIranCode);
                    if (cityId == 0)
                        return ServiceResult.GetUnSuccessful($"شهر مسیر یافت نشد - {destination.CityIranCode}");
                    // Stops are added through the carrier's collection, so they are saved with the
                    // carrier and receive its key.
                    carrier.CargoCarrierMiddleDestinations.Add(new CargoCarrierMiddleDestinations { CityId = cityId, IsDeleted = false });
                }
                db.CargoCarriers.Add(carrier);
                // Setting the navigation links the cargo to this carrier in the same save; a cargo
                // that already had a carrier now points to the new one.
                cargo.CargoCarriers = carrier;

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, carrier.CargoCarrierId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        /// <summary>Marks a cargo deleted with its reason and answers the tracking code of the deletion.</summary>
        public static async Task<ServiceResult> CargoDeleteAsync(CargoDeleteModel param)
        {
            // Validation runs first, so a delete without the data its annotations require is
            // refused.
            var errors = ValidateModel(param);
            if (errors != "")
                return ServiceResult.GetUnSuccessful(errors);
            try
            {
                var db = DbInstance;
                var cargo = await db.Cargoes.FirstOrDefaultAsync(p => p.CargoId == param.CargoId && p.IsDeleted != true);
                if (cargo == null)
                    return ServiceResult.GetUnSuccessful("بار مورد نظر یافت نشد");

                // The row stays in the table; every query in this class skips it through its
                // IsDeleted != true filter.
                cargo.IsDeleted = true;
                cargo.DeletedDescribe = param.DeleteReason;
                cargo.DeletedDate = DateTime.Now;
                // A fresh Guid is stored as the tracking code and returned, so each deletion has
                // its own code.
                cargo.DeletedTrackingCode = Guid.NewGuid();

                await db.SaveChangesAsync();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, cargo.DeletedTrackingCode);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        #endregion

        #region Activity

        /// <summary>How much the terminals system holds: active terminals, companies, store rooms, customers, cargoes (all and today's) and carriers.</summary>
        public static async Task<ServiceResult> TerminalsActivityAsync()
        {
            try
            {
                var db = DbInstance;
                // Date drops the time of day: at 15:40 it gives midnight of the same day, so any
                // cargo created since midnight counts as today's.
                var today = DateTime.Now.Date;
                // The counts run one after another because a single Entity Framework context
                // cannot run two queries at once.
                var activity = new
                {
                    Terminals = await db.Terminals.CountAsync(p => p.IsActive == true && p.IsDeleted != true),
                    Companies = await db.TCompanies.CountAsync(p => p.IsDeleted != true),
                    StoreRooms = await db.StoreRooms.CountAsync(p => p.IsDeleted != true),
                    Customers = await db.Customers.CountAsync(p => p.IsDeleted != true),
                    Cargoes = await db.Cargoes.CountAsync(p => p.IsDeleted != true),
                    TodayCargoes = await db.Cargoes.CountAsync(p => p.IsDeleted != true && p.CargoCreateDate >= today),
                    CargoCarriers = await db.CargoCarriers.CountAsync(p => p.IsDeleted != true)
                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, activity);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }

        #endregion

        #region HelperPrivates

        /// <summary>The messages of the model's data annotations, one per line; empty when the model is valid.</summary>
        private static string ValidateModel(object param)
        {
            // A null model cannot be validated, so it gets its own message instead of throwing.
            if (param == null)
                return "اطلاعات ارسالی نامعتبر است";
            var results = new List<ValidationResult>();
            // Passing true checks every validation attribute on the model's properties, not only
            // Required; objects inside lists are not checked.
            Validator.TryValidateObject(param, new ValidationContext(param, null, null), results, true);
            // The messages are joined with a line break tag: two messages "A" and "B" give
            // "A<br/>B", and no results give an empty string.
            return string.Join("<br/>", results.Select(p => p.ErrorMessage));
        }

        #endregion
    }
}
