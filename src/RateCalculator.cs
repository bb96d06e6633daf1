/*
 * Computes model rates and checks model inputs, each selected by a numeric model id. Dispatch
 * sends a validation request to a model-specific validator. DispatchWithRates sends a calculation
 * request to a model routine. Each routine copies keyed readings into class-wide static fields,
 * takes a base rate and several multipliers from code tables and temperature expressions, writes
 * each value into the caller's factors array by key, and returns the product through rate. The
 * parameterless helpers read those static fields, so a routine must load its readings before
 * calling them. The fields keep their values after a call returns.
 */
using System;
internal partial class RateCalculator {
	#region Fields
	/// <summary>
	/// Class-wide static fields shared by every model routine. A calculation copies the readings it
	/// needs into them so that parameterless helpers such as GetPhaseFactor3 and GetMaterialFactor
	/// can read them. They stay set between calls, so a later call that does not supply a key sees
	/// whatever an earlier call left in the field.
	/// </summary>
	private static int Environment = 0;
	private static int Grade = 0;
	private static int MaterialCode = 0;
	private static int LoadLevel = 0;
	private static int ModeCode = 0;
	private static int Quantity = 0;
	private static double Temperature = 0;
	private static int PartType = 0;
	private static double Concentration = 0;
	private static double Fraction = 0;
	private static double Diameter3 = 0;
	private static int ProcessOption = 0;
	private static double TemperatureOffset = 0;
	private static double Load2 = 0;
	private static int Level = 0;
	private static double Frequency = 0;
	private static double Concentration3 = 0;
	private static int Setting9 = 0;
	private static int Setting10 = 0;
	private static int Grade2 = 0;
	private static int PackageType = 0;
	private static int MaxActivePins = 0;
	private static int Length2 = 0;
	private static double Coefficient = 0;
	private static double Allowance = 0;
	private static double ActivationEnergy = 0;
	private static double Density = 0;
	private static int Population = 0;
	private static int Setting16 = 0;
	private static int Setting17 = 0;
	private static int Kind = 0;
	private static int Setting19 = 0;
	private static int Mode = 0;
	private static double Parameter14 = 0;
	private static double Parameter15 = 0;
	private static double Parameter16 = 0;
	private static double Parameter17 = 0;
	private static double Parameter18 = 0;
	private static double Parameter19 = 0;
	private static double Parameter20 = 0;
	private static double Diameter = 0;
	private static double Parameter22 = 0;
	private static double Length = 0;
	private static int Regime = 0;
	private static int Interval = 0;
	private static double Parameter24 = 0;
	private static double Depth = 0;
	private static double Parameter26 = 0;
	private static double Parameter27 = 0;
	private static double Load = 0;
	private static double Efficiency = 0;
	private static double Parameter30 = 0;
	private static double Parameter31 = 0;
	private static double Parameter32 = 0;
	private static int GateCount = 0;
	private static int ActivePinCount = 0;
	private static int Capacity = 0;
	private static int SegmentCount = 0;
	private static int FanOut = 0;
	private static int Offset = 0;
	private static double Parameter33 = 0;
	private static double Parameter34 = 0;
	private static double Parameter35 = 0;
	private static double Parameter36 = 0;
	private static double Parameter37 = 0;
	private static double Bias = 0;
	private static int Setting29 = 0;
	private static int Count = 0;
	private static int RatedPower = 0;
	private static double Parameter39 = 0;
	private static double CoefficientA = 0;
	private static double CoefficientB = 0;
	private static double CoefficientC = 0;
	private static double CoefficientD = 0;
	private static double Altitude = 0;
	private static int MountType = 0;
	private static double Diameter2 = 0;
	private static double Coverage = 0;
	private static double Duration = 0;
	private static double Parameter48 = 0;
	private static double Parameter49 = 0;
	private static double Parameter50 = 0;
	private static int Insulation = 0;
	private static int ContactRating = 0;
	private static int Package = 0;
	private static double Parameter51 = 0;
	private static double Capacitance = 0;
	private static double Parameter53 = 0;
	private static double Parameter54 = 0;
	private static int PowerLevel = 0;
	private static int Setting37 = 0;
	private static int Setting38 = 0;
	private static double Parameter55 = 0;
	private static double Parameter59 = 0;
	private static double Parameter60 = 0;
	private static double Parameter61 = 0;
	private static int Setting39 = 0;
	private static int Setting40 = 0;
	private static int Setting41 = 0;
	private static double Parameter62 = 0;
	private static int GasCode = 0;
	private static double Parameter63 = 0;
	private static double Parameter64 = 0;
	private static double Concentration2 = 0;
	private static double Parameter66 = 0;
	#endregion

	#region Methods
	/// <summary>
	/// Routes a validation request by modelId to its validator. It passes the part arrays before
	/// the shared arrays, the reverse of this method's own parameter order, and hands message
	/// through by reference so the validator can set it. An id with no validator, for example 33,
	/// returns 1 without touching message.
	/// </summary>
	public static int Dispatch(int option, int modelId, int sharedCount, int[] sharedKeys, Reading[] sharedReadings, int partCount, int[] partKeys, Reading[] partReadings, ref string message) {
		if (modelId == 38) {
			return ValidateQuality2(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 48) {
			return ValidateQuality(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 42) {
			return ValidateWithQuality(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 44) {
			return ValidateInputs(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 45) {
			return ValidateBasic(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 43) {
			return ValidateOpticalPowerRatio(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 50) {
			return ValidateEnvironmentRange(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 51) {
			return ValidateEnvironment(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 52) {
			return ValidateEnvironmentLimit(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 53) {
			return ValidateSpanEnvironment(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 54) {
			return ValidateEnvironment2(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 63) {
			return ValidateGateTopology(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 62) {
			return ValidateTransistorTopology(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 61) {
			return ValidatePinsAndGates(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 60) {
			return ValidateBitConfiguration(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 35) {
			return ValidateTechnologyPins(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 34) {
			return ValidateTopologyPins(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 59) {
			return ValidatePackageType(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 64) {
			return ValidatePinLimits(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 84) {
			return ValidateActivePins(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 85) {
			return ValidatePinCount(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 67) {
			return ValidateEnvironmentAndTemperature(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 71) {
			return ValidateRatedTemperature(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		if (modelId == 78) {
			return ValidateEnvironment3(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, ref message);
		}
		// Ids with no validation routine fall through to here and are reported as 1.
		return 1;
	}

	/// <summary>
	/// Routes a rate request by modelId to its calculation routine, which fills rate and the keyed
	/// slots of factors, and returns that routine's result unchanged. Ids outside the listed ones
	/// and outside 154–156 return 0, and this method then leaves rate and factors untouched.
	/// </summary>
	public static int DispatchWithRates(int option, int modelId, int sharedCount, int[] sharedKeys, Reading[] sharedReadings, int partCount, int[] partKeys, Reading[] partReadings, int factorCount, int[] factorKeys, ref double rate, double[] factors, ref double extra) {
		// extra is cleared first. No branch below assigns it, so the caller gets 0 here whichever
		// model runs.
		extra = 0;
		if (modelId == 33) {
			return CalculateSpeciesRate2(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 36) {
			return CalculateFailureRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 37) {
			return CalculateSpeciesRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 38) {
			return CalculateCompositeRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 39) {
			return CalculateTemperatureOutput(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 40) {
			return CalculateWithMode(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 41) {
			return CalculateRateWithTemperature(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 48) {
			return CalculateRateOutput(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 42) {
			return CalculateRateWithGas(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 44) {
			return CalculateThicknessOutput(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 45) {
			return CalculateBasic(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 47) {
			return CalculateSaturated(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 46) {
			return CalculateLeakageLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 83) {
			return CalculateArrheniusRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 43) {
			return CalculateVariantLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 50) {
			return CalculateFixedLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 51) {
			return CalculateDisplacementLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 52) {
			return CalculateModeLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 53) {
			return CalculateSpanLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 54) {
			return CalculateAccessEnergy(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 55) {
			return CalculateMaterialCost(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 56) {
			return CalculateLinearRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 57) {
			return CalculateShapeRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 63) {
			return CalculateDelayRegular(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 62) {
			return CalculateDelayTransistor(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 61) {
			return CalculateGateEnergy(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 60) {
			return CalculateBitEnergy(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 35) {
			return CalculateDelayWide(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 34) {
			return CalculateSramEnergy(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 59) {
			return CalculateConductionLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 64) {
			return CalculatePowerModel(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 84) {
			return CalculateLeakageEnergy(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 29) {
			return CalculateShapedRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 58) {
			return CalculateBaseRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 85) {
			return CalculateTotalLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 65) {
			return CalculateAlternateThermalLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 66) {
			return CalculateThermalLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 69) {
			return CalculateStagedCapacity(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 68) {
			return CalculateConnectorRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 67) {
			return CalculateDiodeRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 71) {
			return CalculateFilmResistorRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 70) {
			return CalculateSimpleRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 72) {
			return CalculateSecondaryOutput(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 73) {
			return CalculateBaseOutput(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 81) {
			return CalculateKineticRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 82) {
			return CalculateSecondaryRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 30) {
			return CalculateGradedRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 31) {
			return CalculateTertiaryOutput(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 80) {
			return CalculateTertiaryRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 78) {
			return CalculateEnergyUsage(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 77) {
			return CalculateThicknessLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 76) {
			return CalculateLoadLoss(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 75) {
			return CalculateSimpleRate2(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 74) {
			return CalculateFixedRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		if (modelId == 79) {
			return CalculateSurchargeRate(option, modelId, partCount, partKeys, partReadings, sharedCount, sharedKeys, sharedReadings, factorCount, factorKeys, ref rate, factors);
		}
		// Only 154, 155 and 156 go on to the combined evaluation; any other unmatched id yields 0.
		if (modelId != 154 && modelId != 155 && modelId != 156) {
			return 0;
		}
		// For these ids the part and shared readings are merged into one key list and one reading
		// list of length partCount + sharedCount, parts first, so keys[i] and readings[i] stay
		// paired. Example: 2 part entries and 3 shared entries fill indices 0–1 from the part
		// arrays and 2–4 from the shared arrays.
		int[] keys = new int[partCount + sharedCount];
		Reading[] readings = new Reading[partCount + sharedCount];
		for (int i = 0; i < partCount; i++) {
			keys[i] = partKeys[i];
			readings[i] = partReadings[i];
		}
		for (int j = 0; j < sharedCount; j++) {
			keys[partCount + j] = sharedKeys[j];
			readings[partCount + j] = sharedReadings[j];
		}
		return EvaluateArrheniusRate(modelId, partCount + sharedCount, keys, readings, factorCount, factorKeys, ref rate, factors);
	}

	/// <summary>
	/// Computes the rate for model 83. The shared readings give temperature, grade, environment,
	/// count and mode. The part readings give a material code and a load level. The rate is the
	/// count times the scaled base rate times a temperature, a quality and an environment factor.
	/// </summary>
	private static int CalculateArrheniusRate(int option, int modelId, int partCount, int[] partKeys, Reading[] partReadings, int sharedCount, int[] sharedKeys, Reading[] sharedReadings, int factorCount, int[] factorKeys, ref double rate, double[] factors) {
		double baseRate = 0;
		double adder = 0;
		double temperatureFactor = 0;
		double environmentFactor = 0;
		double qualityFactor = 0;
		// The fields this model reads are reset to 0 first. A key absent from this call's readings
		// therefore leaves its field at 0, not at a value from an earlier call.
		Temperature = 0;
		Grade = 0;
		Environment = 0;
		Quantity = 0;
		ModeCode = 0;
		MaterialCode = 0;
		LoadLevel = 0;
		// Temperature is taken from Weight, and the codes and count from Level. If a key appears
		// more than once, its last occurrence wins.
		for (int i = 0; i < sharedCount; i++) {
			if (sharedKeys[i] == 52) {
				Temperature = sharedReadings[i].Weight;
			} else if (sharedKeys[i] == 62) {
				Grade = sharedReadings[i].Level;
			} else if (sharedKeys[i] == 45) {
				Environment = sharedReadings[i].Level;
			} else if (sharedKeys[i] == 0) {
				Quantity = sharedReadings[i].Level;
			} else if (sharedKeys[i] == 71) {
				ModeCode = sharedReadings[i].Level;
			}
		}
		// The material code and load level come only from the part readings. Keys 120 and 93 in
		// the shared arrays are ignored.
		for (int j = 0; j < partCount; j++) {
			if (partKeys[j] == 120) {
				MaterialCode = partReadings[j].Level;
			} else if (partKeys[j] == 93) {
				LoadLevel = partReadings[j].Level;
			}
		}
		// adder stays 0 unless ModeCode is 398. The value 397 sets it to 0 explicitly, and any
		// other code leaves the initial 0.
		if (ModeCode == 397) {
			adder = 0;
		}
		if (ModeCode == 398) {
			adder = 4.3E-05;
		}
		// baseRate depends on MaterialCode and LoadLevel. For a code other than 401 or 402 it
		// stays 0, and so does rate. Example: code 401, LoadLevel 3 and ModeCode 398 give
		// 0.00043·3 + 0.000043 = 0.001333.
		if (MaterialCode == 401) {
			baseRate = 0.00043 * LoadLevel + adder;
		} else if (MaterialCode == 402) {
			baseRate = 9E-05 + 0.00017 * LoadLevel + adder;
		}
		// The constant equals 1/298, the reciprocal of 25 + 273. At Temperature 25 the exponent is
		// therefore 0 and the factor is 1. At 35: 1/308 − 1/298 ≈ −0.00010895, times −2790 ≈
		// 0.304, and exp gives about 1.355. Temperatures below 25 give factors below 1.
		temperatureFactor = -2790 * (1 / (Temperature + 273) - 0.003355704697986577);
		temperatureFactor = Math.Exp(temperatureFactor);
		// Both table lookups read the Grade and Environment fields set above, so they must run
		// after the reading loops.
		qualityFactor = GetPhaseFactor3();
		environmentFactor = GetMaterialFactor();
		// Option 1 replaces the quality and environment factors with 1. The replaced values go
		// both into factors and into rate.
		if (option == 1) {
			environmentFactor = 1;
			qualityFactor = 1;
		}
		// Each slot of factors whose key matches receives the matching value; slots with other
		// keys keep what the caller put there. Key 4 receives the scaled base rate, not a
		// multiplier. factors must have at least factorCount entries.
		for (int k = 0; k < factorCount; k++) {
			if (factorKeys[k] == 7) {
				factors[k] = temperatureFactor;
			}
			if (factorKeys[k] == 6) {
				factors[k] = qualityFactor;
			}
			if (factorKeys[k] == 5) {
				factors[k] = environmentFactor;
			}
			if (factorKeys[k] == 4) {
				factors[k] = Scale * baseRate;
			}
		}
		// With Quantity 0, which is the reset value when key 0 is missing, rate is 0. The method
		// returns 1 in every case.
		rate = Quantity * Scale * baseRate * temperatureFactor * qualityFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Maps the Grade field to the quality multiplier used by CalculateArrheniusRate. Codes outside
	/// the five listed return 1, the same as 258.
	/// </summary>
	private static double GetPhaseFactor3() {
		double result = 1;
		if (Grade == 257) {
			result = 0.7;
		} else if (Grade == 258) {
			result = 1;
		} else if (Grade == 259) {
			result = 2.4;
		} else if (Grade == 245) {
			result = 5.5;
		} else if (Grade == 260) {
			result = 8;
		}
		return result;
	}

	/// <summary>
	/// Maps the Environment field to the environment multiplier used by CalculateArrheniusRate.
	/// Values run from 0.5 for 243 to 450 for 235, and unlisted codes return 1.
	/// </summary>
	private static double GetMaterialFactor() {
		double result = 1;
		if (Environment == 236) {
			result = 1;
		} else if (Environment == 237) {
			result = 2;
		} else if (Environment == 238) {
			result = 8;
		} else if (Environment == 241) {
			result = 5;
		} else if (Environment == 242) {
			result = 12;
		} else if (Environment == 230) {
			result = 4;
		} else if (Environment == 231) {
			result = 6;
		} else if (Environment == 233) {
			result = 6;
		} else if (Environment == 234) {
			result = 8;
		} else if (Environment == 232) {
			result = 17;
		} else if (Environment == 243) {
			result = 0.5;
		} else if (Environment == 239) {
			result = 9;
		} else if (Environment == 240) {
			result = 24;
		} else if (Environment == 235) {
			result = 450;
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for model 33. The part type picks a base rate and which variant of the
	/// temperature, concentration and pressure helpers applies. The rate is the count times the
	/// scaled base rate times seven multipliers.
	/// </summary>
	private static int CalculateSpeciesRate2(int option, int modelId, int partCount, int[] partKeys, Reading[] partReadings, int sharedCount, int[] sharedKeys, Reading[] sharedReadings, int factorCount, int[] factorKeys, ref double rate, double[] factors) {
		double baseRate = 0;
		double temperatureFactor = 0;
		double environmentFactor = 0;
		double concentrationFactor = 0;
		double stressFactor = 0;
		double qualityFactor = 0;
		double velocityFactor = 0;
		// No field is reset here, unlike in CalculateArrheniusRate, so a key missing from this
		// call's readings leaves the value from an earlier call in place. Temperature comes from
		// key 5 here, not key 52.
		for (int i = 0; i < sharedCount; i++) {
			if (sharedKeys[i] == 5) {
				Temperature = sharedReadings[i].Weight;
			} else if (sharedKeys[i] == 6) {
				Fraction = sharedReadings[i].Weight;
			} else if (sharedKeys[i] == 56) {
				Diameter3 = sharedReadings[i].Weight;
			} else if (sharedKeys[i] == 55) {
				Grade = sharedReadings[i].Level;
			} else if (sharedKeys[i] == 45) {
				Environment = sharedReadings[i].Level;
			} else if (sharedKeys[i] == 0) {
				Quantity = sharedReadings[i].Level;
			}
		}
		// PartType is an integer code read from Level, while Concentration is a measured value
		// read from Weight.
		for (int j = 0; j < partCount; j++) {
			if (partKeys[j] == 105) {
				PartType = partReadings[j].Level;
			} else if (partKeys[j] == 104) {
				Concentration = partReadings[j].Weight;
			}
		}
		// Each branch fixes a base rate and the helper variants. Quality and environment use the
		// GetLoadFactor and GetSizeFactor tables in every branch. A PartType that matches no
		// branch leaves baseRate and every factor at 0, so rate is 0; option 1 still sets two
		// factors to 1.
		if (PartType == 322 || PartType == 306 || PartType == 332 || PartType == 333 || PartType == 314) {
			// The f suffix makes this a float literal that is widened to double. The stored value
			// is the nearest float to 0.00037, not the exact decimal, and the same holds for the
			// other f constants below.
			baseRate = 0.00036999999f;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(1);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 323 || PartType == 324 || PartType == 315 || PartType == 312 || PartType == 325) {
			// This branch alone uses a double literal, so its base rate is exactly 0.00051 as
			// written.
			baseRate = 0.00051;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(1);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 320 || PartType == 321 || PartType == 307 || PartType == 330 || PartType == 331) {
			baseRate = 0.00076000002f;
			temperatureFactor = GetTemperatureFactor3(2);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(2);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 316 || PartType == 317 || PartType == 308 || PartType == 309) {
			baseRate = 0.00099000002f;
			temperatureFactor = GetTemperatureFactor3(2);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(3);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 310) {
			baseRate = 0.002f;
			temperatureFactor = GetTemperatureFactor3(2);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(3);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 327) {
			baseRate = 0.00040000001f;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(2);
			stressFactor = GetPressureFactor(4);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			// Only types 327 and 336 use the Diameter3 reading, through GetVelocityFactor. Every
			// other branch fixes this factor at 1.
			velocityFactor = GetVelocityFactor(Diameter3);
		} else if (PartType == 336) {
			baseRate = 4.9999999E-05f;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(2);
			stressFactor = GetPressureFactor(4);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = GetVelocityFactor(Diameter3);
		} else if (PartType == 318 || PartType == 319 || PartType == 326) {
			baseRate = 0.00040000001f;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(2);
			stressFactor = GetPressureFactor(4);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 328 || PartType == 329 || PartType == 311) {
			baseRate = 0.00012f;
			temperatureFactor = GetTemperatureFactor3(2);
			concentrationFactor = GetConcentrationFactor(2);
			stressFactor = GetPressureFactor(1);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 335) {
			baseRate = 0.0078999996f;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(1);
			// Types 335, 337, 334 and 313 use pressure variant 5, the only one measured against
			// 0.5, so a Fraction of 0.5 already gives a factor of 2.
			stressFactor = GetPressureFactor(5);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 337) {
			baseRate = 0.006f;
			temperatureFactor = GetTemperatureFactor3(2);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(5);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 334) {
			baseRate = 7.1999999E-06f;
			temperatureFactor = GetTemperatureFactor3(2);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(5);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		} else if (PartType == 313) {
			baseRate = 0.006f;
			temperatureFactor = GetTemperatureFactor3(1);
			concentrationFactor = GetConcentrationFactor(1);
			stressFactor = GetPressureFactor(5);
			qualityFactor = GetLoadFactor(Grade);
			environmentFactor = GetSizeFactor(Environment);
			velocityFactor = 1;
		}
		// As in CalculateArrheniusRate, option 1 replaces quality and environment with 1 both in
		// factors and in rate.
		if (option == 1) {
			environmentFactor = 1;
			qualityFactor = 1;
		}
		// Keys 7, 8, 9, 6, 5 and 10 receive the six multipliers and key 4 receives the scaled base
		// rate. Other slots keep the values the caller set.
		for (int k = 0; k < factorCount; k++) {
			if (factorKeys[k] == 7) {
				factors[k] = temperatureFactor;
			}
			if (factorKeys[k] == 8) {
				factors[k] = concentrationFactor;
			}
			if (factorKeys[k] == 9) {
				factors[k] = stressFactor;
			}
			if (factorKeys[k] == 6) {
				factors[k] = qualityFactor;
			}
			if (factorKeys[k] == 5) {
				factors[k] = environmentFactor;
			}
			if (factorKeys[k] == 10) {
				factors[k] = velocityFactor;
			}
			if (factorKeys[k] == 4) {
				factors[k] = Scale * baseRate;
			}
		}
		// A Concentration of 0 makes the concentration factor 0, and with it the whole rate. The
		// method returns 1 in every case.
		rate = Quantity * Scale * baseRate * temperatureFactor * concentrationFactor * stressFactor * qualityFactor * environmentFactor * velocityFactor;
		return 1;
	}

	/// <summary>
	/// Computes an exponential temperature factor from the Temperature field. 0.0033557 is 1/298
	/// rounded, so at 25 both variants give almost exactly 1. Variant 2 has the steeper slope: at
	/// 35, variant 1 gives about exp(0.190) ≈ 1.21 and variant 2 about exp(0.443) ≈ 1.56. Any other
	/// variant returns 1.
	/// </summary>
	private static double GetTemperatureFactor3(int variant) {
		double result = 1;
		if (variant == 1) {
			result = Math.Exp(-1740.7450388766392 * (1 / (Temperature + 273) - 0.0033557));
		} else if (variant == 2) {
			result = Math.Exp(-4061.7384240454912 * (1 / (Temperature + 273) - 0.0033557));
		}
		return result;
	}

	/// <summary>
	/// Raises the Concentration field to the power 0.09 or 0.23. Example: a concentration of 2
	/// gives about 1.064 or 1.173. A concentration of 0 gives 0, a negative one gives NaN under
	/// Math.Pow, and variants other than 1 or 2 return 1.
	/// </summary>
	private static double GetConcentrationFactor(int variant) {
		double result = 1;
		if (variant == 1) {
			result = Math.Pow(Concentration, 0.09);
		} else if (variant == 2) {
			result = Math.Pow(Concentration, 0.23);
		}
		return result;
	}

	/// <summary>
	/// Returns 1 plus the Fraction field divided by a reference value, raised to a variant-specific
	/// power. The reference is 0.6, or 0.5 for variant 5. At the reference the factor is 2 for
	/// every variant. Below it, high powers shrink the extra quickly: Fraction 0.3 with variant 2
	/// gives 1 + 0.5^10 ≈ 1.001. Above it they grow quickly: 0.72 with variant 4 gives 1 + 1.2^17 ≈
	/// 23.2. Unknown variants return 1.
	/// </summary>
	private static double GetPressureFactor(int variant) {
		double result = 1;
		if (variant == 1) {
			result = 1 + Math.Pow(Fraction / 0.6, 5);
		} else if (variant == 2) {
			result = 1 + Math.Pow(Fraction / 0.6, 10);
		} else if (variant == 3) {
			result = 1 + Math.Pow(Fraction / 0.6, 3);
		} else if (variant == 4) {
			result = 1 + Math.Pow(Fraction / 0.6, 17);
		} else if (variant == 5) {
			result = 1 + Math.Pow(Fraction / 0.5, 3);
		}
		return result;
	}

	/// <summary>
	/// Maps a grade code passed in by the caller to a multiplier from 0.001 for 250 to 10 for 249.
	/// Codes 246 and 247 share 0.03, and unlisted codes return 1, the same as 254.
	/// </summary>
	private static double GetLoadFactor(int grade) {
		double result = 1;
		if (grade == 250) {
			result = 0.001;
		} else if (grade == 251) {
			result = 0.01;
		} else if (grade == 246) {
			result = 0.03;
		} else if (grade == 247) {
			result = 0.03;
		} else if (grade == 252) {
			result = 0.1;
		} else if (grade == 253) {
			result = 0.3;
		} else if (grade == 254) {
			result = 1;
		} else if (grade == 255) {
			result = 1.5;
		} else if (grade == 256) {
			result = 3;
		} else if (grade == 249) {
			result = 10;
		}
		return result;
	}

	/// <summary>
	/// Environment table for model 33. It uses the same codes as GetMaterialFactor but its own
	/// multipliers: 237 gives 10 here against 2 there, and 235 gives 570 against 450. Unlisted
	/// codes return 1.
	/// </summary>
	private static double GetSizeFactor(int environment) {
		double result = 1;
		if (environment == 236) {
			result = 1;
		} else if (environment == 237) {
			result = 10;
		} else if (environment == 238) {
			result = 20;
		} else if (environment == 241) {
			result = 7;
		} else if (environment == 242) {
			result = 15;
		} else if (environment == 230) {
			result = 12;
		} else if (environment == 231) {
			result = 15;
		} else if (environment == 233) {
			result = 25;
		} else if (environment == 234) {
			result = 30;
		} else if (environment == 232) {
			result = 40;
		} else if (environment == 243) {
			result = 0.5;
		} else if (environment == 239) {
			result = 20;
		} else if (environment == 240) {
			result = 50;
		} else if (environment == 235) {
			result = 570;
		}
		return result;
	}

	/// <summary>
	/// Piecewise-constant lookup in which smaller inputs give larger factors, from about 3.3 for
	/// 0–0.1 down to about 0.66 above 0.8. The returned values carry float precision. The band
	/// limits are float values widened to double, so an input of exactly 0.2 lies below
	/// 0.20000000298023224 and falls in the 0.1–0.2 band, giving 2.7. Example: 0.3 gives 2.
	/// Negative inputs match no band and return 1.
	/// </summary>
	private static double GetVelocityFactor(double value) {
		double result = 1;
		if (value >= 0 && value <= 0.1) {
			result = 3.2999999523162842f;
		} else if (value > 0.1 && value <= 0.20000000298023224) {
			result = 2.7000000476837158f;
		} else if (value > 0.20000000298023224 && value <= 0.4000000059604645) {
			result = 2;
		} else if (value > 0.4000000059604645 && value <= 0.6000000238418579) {
			result = 1.2999999523162842f;
		} else if (value > 0.6000000238418579 && value <= 0.800000011920929) {
			result = 1;
		} else if (value > 0.800000011920929) {
			result = 0.6600000262260437f;
		}
		return result;
	}
	#endregion
}
