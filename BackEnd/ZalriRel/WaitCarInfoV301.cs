/*
 * Holds one waiting vehicle as the supervising web service returns it. Its fields largely match
 * UploadCarInfoNHV301 in name and type, so a registration can be built by copying values across.
 * The example copies the plate, VIN, owner, model, the two dates and the emission standard.
 */
using System;

namespace ZalriRel
{
    /// <summary>
    /// One waiting vehicle as GetWaitCarInfo reads it from the VehicleInfo table.
    /// </summary>
    public class WaitCarInfoV301
    {
        /// <summary>
        /// PlateNumber, PlateType and VIN are also the columns of the waiting list. The example
        /// reads those three from the first list row to look this record up.
        /// </summary>
        public string PlateNumber { get; set; }
        public string PlateType { get; set; }
        /// <summary>
        /// RegistrationDate and ProductionDate are the only DateTime fields, so an unset value here
        /// is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime RegistrationDate { get; set; }
        public string Owner { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string UseCharacter { get; set; }
        public string Manufacturer { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public DateTime ProductionDate { get; set; }
        public string VIN { get; set; }
        public string ChassisModel { get; set; }
        public string VehicleType { get; set; }
        public string MaximumTotalMass { get; set; }
        public string UnladenMass { get; set; }
        public string AxleMass { get; set; }
        public string RatedLoadingMass { get; set; }
        public string RatedPassengerCapacity { get; set; }
        public string TyrePressure { get; set; }
        public string TravelledDistance { get; set; }
        public string EngineManufacturer { get; set; }
        public string EngineModel { get; set; }
        public string EngineNumber { get; set; }
        public string EngineStroke { get; set; }
        public string Displacement { get; set; }
        public string CylinderNumber { get; set; }
        public string OilSupplyMode { get; set; }
        public string AirIntakeMode { get; set; }
        public string HasCatalyticConverter { get; set; }
        public string FuelType { get; set; }
        public string FuelMark { get; set; }
        public string DoubleFuel { get; set; }
        public string FuelType2 { get; set; }
        public string FuelMark2 { get; set; }
        public string RatedRev { get; set; }
        public string RatedPower { get; set; }
        public string MaximumNetPower { get; set; }
        public string GearBoxType { get; set; }
        public string GearNumber { get; set; }
        public string DriveType { get; set; }
        public string EPSign { get; set; }
        public string CertificateNumber { get; set; }
        public string ExhaustPipeNumber { get; set; }
        public string TCS { get; set; }
        public string FuelPumpMode { get; set; }
        public string IsPassengerVehicle { get; set; }
        /// <summary>
        /// The example uses this text as the key into ht_pfbz_name.
        /// </summary>
        public string EmissionStandard { get; set; }
        /// <summary>
        /// EndTime, VerifyStatus and Judge have no counterpart in UploadCarInfoNHV301. EndTime is a
        /// string here, not a DateTime.
        /// </summary>
        public string EndTime { get; set; }
        public string VerifyStatus { get; set; }
        public string Judge { get; set; }
    }
}
