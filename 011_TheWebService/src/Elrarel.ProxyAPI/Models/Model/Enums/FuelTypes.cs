namespace Elrarel.ValsaVanAPIProxy.Models
{
    public enum FuelTypes
    {   /// <summary>
	///بنزینی
	///</summary>
        Petrol = 0,

        /// <summary>
        ///CNG دوگانه
        ///</summary>
        CNGPetrol = 1,

        /// <summary>
        ///گازویل
        ///</summary>
        Gasoline = 2,
    }

}
