/*
 * Computes a component failure rate for a numeric formula code and, for five codes, checks the
 * inputs first. Each routine scans the operating and design readings by id into private static
 * fields. It then derives a base rate and a set of multiplying factors, copies each factor whose
 * id appears in factorIds into the parallel factors array, and returns the rate through
 * failureRate, usually as quantity × ScaleFactor × base rate × factors. The fields are shared by
 * every routine and persist between calls, so an id missing from the current input keeps whatever
 * an earlier call stored. Validation routines load the same fields and report one broken rule
 * through message.
 */
using System;

/// <summary>
/// Callers must pass id and reading arrays at least as long as the matching counts, and a factors
/// array at least factorCount long, because every loop indexes them up to the count without
/// checking lengths. When an id is listed more than once, the readings are read in order, so its
/// last occurrence wins.
/// </summary>
class FormulaLibrary
{
	/// <summary>
	/// Multiplies every rate except formula 108's. It starts at 0.0, so until something assigns it,
	/// every other formula yields a failure rate of 0 and an id-75 factor of 0.
	/// </summary>
	public static double ScaleFactor = 0.0;
	/// <summary>
	/// Returned by every CalculateFormula routine after it writes its result; it starts at 1. The
	/// validation routines return the literals 1 and 0 instead, and CalculateByCode returns a
	/// literal 0 for an unknown code.
	/// </summary>
	public static int SuccessCode = 1;
	public static int DefaultCode = 0;

	/// <summary>
	/// Count taken from the Level of the operating reading with id 0. Formulas 92 to 96 store that
	/// reading in springQuantity instead, so after a mix of calls the two counts can differ.
	/// </summary>
	private static int quantity = 0;
	private static double operating246 = 0.0;
	private static double operating247 = 0.0;
	private static double operating248 = 0.0;
	private static double operating249 = 0.0;
	private static double operating250 = 0.0;
	private static double operating257 = 0.0;
	private static double operating218 = 0.0;
	private static double operating251 = 0.0;
	private static double design328 = 0.0;
	private static double design329 = 0.0;
	private static double operating214 = 0.0;
	private static double operating252 = 0.0;
	private static double design330 = 0.0;
	private static double design331 = 0.0;
	private static double design332 = 0.0;
	private static double design333 = 0.0;
	private static double design334 = 0.0;
	private static double operating253 = 0.0;
	private static double operating220 = 0.0;
	private static double operating254 = 0.0;
	private static double operating255 = 0.0;
	/// <summary>
	/// Read from id 219 by many formulas. Formulas 101, 102, 103 and 110 convert it in place to
	/// another temperature scale, so after those calls it holds the converted value until a fresh
	/// reading with id 219 arrives.
	/// </summary>
	private static double operating219 = 0.0;
	private static double operating256 = 0.0;
	private static double design317 = 0.0;
	private static double operating239 = 0.0;
	private static double design319 = 0.0;
	private static double design320 = 0.0;
	private static double operating240 = 0.0;
	/// <summary>
	/// Multiplier read from id 231. Formulas 97, 98, 99, 103 and 104 scale their base rate by it,
	/// formula 111 puts it in the numerator of its base rate, and formula 113 uses it for levels
	/// 733 and 735.
	/// </summary>
	private static double operating231 = 0.0;
	private static double operating287 = 0.0;
	/// <summary>
	/// Optional base-rate override. Formulas 105 and 107 also reset it before their design scan.
	/// Formula 101 takes it as its base rate without resetting it, so without id 322 in the current
	/// input it uses whatever an earlier call left.
	/// </summary>
	private static double design322 = 0.0;
	private static double design349 = 0.0;
	private static double operating272 = 0.0;
	private static double operating273 = 0.0;
	private static double operating274 = 0.0;
	private static double operating275 = 0.0;
	private static double operating276 = 0.0;
	private static double design307 = 0.0;
	private static double design350 = 0.0;
	private static double operating288 = 0.0;
	private static int designLevel351 = 0;
	private static int designLevel352 = 0;
	private static int designLevel353 = 0;
	private static int operatingLevel278 = 0;
	private static int operatingLevel279 = 0;
	private static int designLevel344 = 0;
	private static double operating260 = 0.0;
	private static double operating261 = 0.0;
	private static double design345 = 0.0;
	private static double operating262 = 0.0;
	private static double design346 = 0.0;
	private static double design347 = 0.0;
	private static double design348 = 0.0;
	private static double operating263 = 0.0;
	private static double design303 = 0.0;
	private static double operating264 = 0.0;
	private static double operating265 = 0.0;
	private static double operating266 = 0.0;
	private static double operating267 = 0.0;
	private static double operating269 = 0.0;
	private static double operating271 = 0.0;
	private static int operatingLevel268 = 0;
	private static int operatingLevel270 = 0;
	/// <summary>
	/// Count used by formulas 92 to 96. It is filled from the operating reading with id 0 by those
	/// routines and by ValidateFormula94.
	/// </summary>
	private static int springQuantity = 0;
	private static int designLevel305 = 0;
	private static double operating277 = 0.0;
	private static int designLevel354 = 0;
	private static int designLevel360 = 0;
	private static int designLevel337 = 0;
	private static int designLevel213 = 0;
	private static int operatingLevel284 = 0;
	private static double operating283 = 0.0;
	/// <summary>
	/// Formula 114 multiplies this field in place by a level-chosen multiplier. The scaled value
	/// stays stored and is scaled again on a later call unless the reading with id 285 is supplied
	/// anew.
	/// </summary>
	private static double operating285 = 0.0;
	private static double operating286 = 0.0;
	private static double operating215 = 0.0;
	private static double operating216 = 0.0;
	private static double design294 = 0.0;
	private static double operating217 = 0.0;
	private static double design295 = 0.0;
	private static double design296 = 0.0;
	private static double operating221 = 0.0;
	private static double operating226 = 0.0;
	private static double design298 = 0.0;
	/// <summary>
	/// Formula 111 overwrites this field with the limit adjusted by its six factors. A later call
	/// without a fresh reading with id 280 therefore starts from the adjusted value.
	/// </summary>
	private static double operating280 = 0.0;
	private static double design356 = 0.0;
	private static double operating292 = 0.0;
	private static int operatingLevel281 = 0;
	private static int operatingLevel282 = 0;
	private static int designLevel357 = 0;
	private static int designLevel358 = 0;
	private static int designLevel359 = 0;
	private static double design321 = 0.0;
	private static double operating241 = 0.0;
	private static double design323 = 0.0;
	private static double operating242 = 0.0;
	private static double operating243 = 0.0;
	private static double design327 = 0.0;
	private static double operating244 = 0.0;
	private static double design355 = 0.0;
	private static double design313 = 0.0;
	private static double operating233 = 0.0;
	private static double operating258 = 0.0;
	private static double design336 = 0.0;
	private static double design338 = 0.0;
	private static double design339 = 0.0;
	private static double design340 = 0.0;
	private static double design341 = 0.0;
	private static double design361 = 0.0;
	private static double design362 = 0.0;
	private static double design222 = 0.0;
	private static double design223 = 0.0;
	private static double design342 = 0.0;
	private static double operating259 = 0.0;
	private static int designLevel335 = 0;
	private static int designLevel343 = 0;
	private static double design311 = 0.0;
	private static double design293 = 0.0;
	private static int designLevel302 = 0;
	private static double design299 = 0.0;
	private static double design300 = 0.0;
	private static double design301 = 0.0;
	private static double operating227 = 0.0;
	private static double operating228 = 0.0;
	private static double operating229 = 0.0;
	private static double operating230 = 0.0;
	private static double design314 = 0.0;
	private static double operating234 = 0.0;
	private static double operating235 = 0.0;
	private static double design312 = 0.0;
	private static int operatingLevel232 = 0;
	private static double design324 = 0.0;
	private static double design325 = 0.0;
	private static double operating245 = 0.0;
	private static double design326 = 0.0;
	private static double design304 = 0.0;
	private static double design306 = 0.0;
	private static double design308 = 0.0;
	private static double operating290 = 0.0;
	private static double design310 = 0.0;
	private static double operating291 = 0.0;
	private static double design309 = 0.0;
	private static double operating238 = 0.0;
	private static double design224 = 0.0;
	private static double design316 = 0.0;
	private static double operating237 = 0.0;
	private static double operating236 = 0.0;
	private static double design225 = 0.0;
	private static double design315 = 0.0;
	private static int designLevel318 = 0;

	/// <summary>
	/// Routes formula codes 94, 98, 106, 110 and 111 to their checks, passing the design arguments
	/// before the operating ones to match the private signatures. Any other code returns 1, so no
	/// check applies. A check returns 0 and sets message for the first rule it finds broken, and
	/// leaves message untouched on success. Each check also loads the shared fields from the
	/// readings, just as the calculation for that code does.
	/// </summary>
	public static int ValidateParameters(int componentId, int formulaCode, int operatingCount, int[] operatingIds, Reading[] operating, int designCount, int[] designIds, Reading[] design, ref string message)
	{
		if (formulaCode == 94)
			return ValidateFormula94(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, ref message);
		if (formulaCode == 98)
			return ValidateFormula98(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, ref message);
		if (formulaCode == 106)
			return ValidateFormula106(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, ref message);
		if (formulaCode == 110)
			return ValidateFormula110(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, ref message);
		if (formulaCode == 111)
			return ValidateFormula111(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, ref message);
		return 1;
	}

	/// <summary>
	/// Dispatches formulaCode to one of 27 routines, codes 88 to 114. Each routine fills
	/// failureRate and the matching factors entries and returns SuccessCode. An unknown code
	/// returns 0 and leaves failureRate and factors untouched. The private routines take the design
	/// arguments before the operating ones, so every call reorders them.
	/// </summary>
	public static int CalculateByCode(int componentId, int formulaCode, int operatingCount, int[] operatingIds, Reading[] operating, int designCount, int[] designIds, Reading[] design, int factorCount, int[] factorIds, ref double failureRate, double[] factors, ref double extraRate)
	{
		// Cleared for every call. No routine below receives extraRate, so it always comes back 0.
		extraRate = 0.0;
		if (formulaCode == 88)
			return CalculateFormula88(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 89)
			return CalculateFormula89(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 90)
			return CalculateFormula90(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 91)
			return CalculateFormula91(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 92)
			return CalculateFormula92(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 93)
			return CalculateFormula93(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 94)
			return CalculateFormula94(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 95)
			return CalculateFormula95(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 96)
			return CalculateFormula96(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 97)
			return CalculateFormula97(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 98)
			return CalculateFormula98(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 99)
			return CalculateFormula99(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 100)
			return CalculateFormula100(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 101)
			return CalculateFormula101(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 102)
			return CalculateFormula102(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 103)
			return CalculateFormula103(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 104)
			return CalculateFormula104(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 105)
			return CalculateFormula105(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 106)
			return CalculateFormula106(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 107)
			return CalculateFormula107(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 108)
			return CalculateFormula108(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		// Code 114 is tested between 108 and 109. Every test compares against a distinct code, so
		// the order of the tests does not change which routine runs.
		if (formulaCode == 114)
			return CalculateFormula114(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 109)
			return CalculateFormula109(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 110)
			return CalculateFormula110(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 111)
			return CalculateFormula111(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 112)
			return CalculateFormula112(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		if (formulaCode == 113)
			return CalculateFormula113(componentId, formulaCode, designCount, designIds, design, operatingCount, operatingIds, operating, factorCount, factorIds, ref failureRate, factors);
		return 0;
	}

	/// <summary>
	/// Builds the base rate from two wear terms and takes one million divided by their sum, then
	/// scales it by operating231 and clamps it at zero. The first term is a product of readings
	/// scaled by a cube-root expression plus a design difference. The second is a ninth-power term.
	/// Four factors come from operating253, operating220, operating254 and a temperature
	/// expression.
	/// </summary>
	private static int CalculateFormula103(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		// Copies each recognised operating reading into its shared field. An unrecognised id is
		// skipped, and a field whose id is absent keeps its earlier value, including any in-place
		// conversion made by a previous call.
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 246)
				operating246 = operating[index].Weight;
			else if (operatingIds[index] == 247)
				operating247 = operating[index].Weight;
			else if (operatingIds[index] == 248)
				operating248 = operating[index].Weight;
			else if (operatingIds[index] == 249)
				operating249 = operating[index].Weight;
			else if (operatingIds[index] == 250)
				operating250 = operating[index].Weight;
			else if (operatingIds[index] == 257)
				operating257 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 251)
				operating251 = operating[index].Weight;
			else if (operatingIds[index] == 214)
				operating214 = operating[index].Weight;
			else if (operatingIds[index] == 252)
				operating252 = operating[index].Weight;
			else if (operatingIds[index] == 253)
				operating253 = operating[index].Weight;
			else if (operatingIds[index] == 254)
				operating254 = operating[index].Weight;
			else if (operatingIds[index] == 255)
				operating255 = operating[index].Weight;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 256)
				operating256 = operating[index].Weight;
			else if (operatingIds[index] == 231)
				operating231 = operating[index].Weight;
			else if (operatingIds[index] == 220)
				operating220 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 328)
				design328 = design[index1].Weight;
			else if (designIds[index1] == 329)
				design329 = design[index1].Weight;
			else if (designIds[index1] == 330)
				design330 = design[index1].Weight;
			else if (designIds[index1] == 331)
				design331 = design[index1].Weight;
			else if (designIds[index1] == 332)
				design332 = design[index1].Weight;
			else if (designIds[index1] == 333)
				design333 = design[index1].Weight;
			else if (designIds[index1] == 334)
				design334 = design[index1].Weight;
			++index1;
		}
		// wear starts as operating246 × operating247 × operating248 × operating249 / operating250.
		// Under double arithmetic, an operating250 of 0 makes it infinite, or NaN if the product
		// is also 0.
		double wear = operating246 * operating247 * operating248 * operating249 / operating250;
		// term is the cube root, taken through the exponent 0.3333, of 12 × operating257 ×
		// operating218 × 60 × operating251 over 3.14159 × design329 × operating214. For example, a
		// quotient of 8 gives about 1.9998.
		double term = 12.0 * operating257 * operating218 * 60.0 * operating251 / (3.14159 * design329 * operating214);
		term = Math.Pow(term, 0.3333);
		// The cube-root term plus the difference design329 − design328 multiplies the product from
		// the first step.
		wear *= term + (design329 - design328);
		// The second wear term starts from operating248 × (design328 − design329) over
		// operating251 × design328 × design329. It is then divided by (1 − design331²)/design333 +
		// (1 − design332²)/design334 and square-rooted.
		term = operating248 * (design328 - design329) / (operating251 * design328 * design329);
		term /= (1.0 - Math.Pow(design331, 2.0)) / design333 + (1.0 - Math.Pow(design332, 2.0)) / design334;
		term = Math.Pow(term, 0.5);
		// 15400 × (operating252 × design330 / term)^9. The ninth power makes this term very
		// sensitive: doubling the ratio multiplies it by 512.
		term = 15400.0 * Math.Pow(operating252 * design330 / term, 9.0);
		wear += term;
		// One million over the summed wear. For example, a sum of 2,000,000 gives 0.5 before
		// operating231 is applied.
		double baseRate = 1000000.0 / wear;
		// factor145 is operating253 as given. factor146 is operating220 over 10 and factor119 is
		// operating254 over 100, so 25 gives 2.5 and 0.25.
		double factor145 = operating253;
		double factor146 = operating220 / 10.0;
		double factor119 = operating254 / 100.0;
		// The three temperature fields are converted in place from Fahrenheit to Kelvin; for
		// example, 212 becomes 273.15 + 180 × 5/9 = 373.15. operating256 and operating219 are also
		// read by other formulas, which then see the Kelvin values until fresh readings replace
		// them.
		operating255 = 273.15 + (operating255 - 32.0) * 5.0 / 9.0;
		operating256 = 273.15 + (operating256 - 32.0) * 5.0 / 9.0;
		operating219 = 273.15 + (operating219 - 32.0) * 5.0 / 9.0;
		// factor82 = e^(operating255/operating256) × (1 − operating256/operating219), using the
		// Kelvin values. It is 0 when operating256 equals operating219 and negative when
		// operating219 is the lower of the two.
		double factor82 = Math.Exp(operating255 / operating256) * (1.0 - operating256 / operating219);
		baseRate *= operating231;
		// The clamp applies to the base rate alone, after operating231 has been multiplied in. No
		// factor is clamped.
		if (baseRate < 0.0)
			baseRate = 0.0;
		int index2 = 0;
		// Each factors slot whose id matches is overwritten, and slots with other ids keep their
		// values. Id 75 receives ScaleFactor × base rate, the same product that starts the
		// failureRate expression.
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 145)
				factors[index2] = factor145;
			if (factorIds[index2] == 146)
				factors[index2] = factor146;
			if (factorIds[index2] == 119)
				factors[index2] = factor119;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		// quantity is an int, but multiplying it by ScaleFactor makes the rest of the product
		// double. A quantity of 0 yields a rate of 0.
		failureRate = quantity * ScaleFactor * baseRate * factor145 * factor146 * factor119 * factor82;
		return SuccessCode;
	}

	/// <summary>
	/// Base rate is 104999.99672… over design317, scaled by three factors. They are a load ratio
	/// raised to 3 or 3.3, a 0.54-power ratio of design320 to operating218, and a quadratic in
	/// operating240.
	/// </summary>
	private static int CalculateFormula100(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		// Reads only ids 239, 218, 240 and the count id 0. Absent ids keep earlier values,
		// including operating218, which formulas 88, 89, 101, 102, 103 and 99 also fill.
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 239)
				operating239 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 240)
				operating240 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 317)
				design317 = design[index1].Weight;
			else if (designIds[index1] == 319)
				design319 = design[index1].Weight;
			else if (designIds[index1] == 320)
				design320 = design[index1].Weight;
			else if (designIds[index1] == 318)
				designLevel318 = design[index1].Level;
			++index1;
		}
		// For example, a design317 of 1,050,000 gives about 0.1. A design317 of 0 makes the base
		// rate infinite.
		double baseRate = 104999.99672174454 / design317;
		// designLevel318 equal to 678 selects the exponent 3.3, and every other stored level
		// selects 3. For an operating239 twice design319, that gives 2^3.3 ≈ 9.85 or 2^3 = 8.
		double exponent = designLevel318 == 678 ? 3.299999952316284 : 3.0;
		double factor111 = Math.Pow(operating239 / design319, exponent);
		// Equal values give 1, and design320 four times operating218 gives 4^0.54 ≈ 2.11.
		double factor81 = Math.Pow(design320 / operating218, 0.54);
		// factor112 = 1.04 + 1.03x − 0.065x², with x = operating240. For example, x = 0 gives 1.04
		// and x = 2 gives 1.04 + 2.06 − 0.26 = 2.84.
		double factor112 = 1.0399999618530273 + 1.0299999713897705 * operating240 - 0.06499999761581421 * Math.Pow(operating240, 2.0);
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 111)
				factors[index2] = factor111;
			if (factorIds[index2] == 81)
				factors[index2] = factor81;
			if (factorIds[index2] == 112)
				factors[index2] = factor112;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		// The result uses the same three factors written into the slots for ids 111, 81 and 112.
		failureRate = quantity * ScaleFactor * baseRate * factor111 * factor81 * factor112;
		return SuccessCode;
	}

	/// <summary>
	/// The base rate is either the design322 override or a product of readings over two design
	/// values. It is adjusted by two level lookups, a quadratic in operating288, and a temperature
	/// polynomial chosen by a third level.
	/// </summary>
	private static int CalculateFormula107(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		// These factors start at 0 and are set only by a matching level. An unrecognised
		// designLevel351, designLevel352 or designLevel353 therefore leaves its factor at 0 and
		// makes failureRate 0.
		double factor129 = 0.0;
		double factor130 = 0.0;
		double factor82 = 0.0;
		// Clearing the field before the design scan makes the override apply only when the current
		// design readings carry id 322 with a positive value.
		design322 = 0.0;
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 272)
				operating272 = operating[index].Weight;
			else if (operatingIds[index] == 273)
				operating273 = operating[index].Weight;
			else if (operatingIds[index] == 274)
				operating274 = operating[index].Weight;
			else if (operatingIds[index] == 275)
				operating275 = operating[index].Weight;
			else if (operatingIds[index] == 276)
				operating276 = operating[index].Weight;
			else if (operatingIds[index] == 288)
				operating288 = operating[index].Weight;
			else if (operatingIds[index] == 256)
				operating256 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 349)
				design349 = design[index1].Weight;
			else if (designIds[index1] == 322)
				design322 = design[index1].Weight;
			else if (designIds[index1] == 307)
				design307 = design[index1].Weight;
			else if (designIds[index1] == 350)
				design350 = design[index1].Weight;
			else if (designIds[index1] == 351)
				designLevel351 = design[index1].Level;
			else if (designIds[index1] == 352)
				designLevel352 = design[index1].Level;
			else if (designIds[index1] == 353)
				designLevel353 = design[index1].Level;
			++index1;
		}
		double baseRate;
		if (design322 > 0.0)
		{
			baseRate = design322;
		}
		else
		{
			// For example, design349 = 1, operating272 = 2, operating273 = 3 and operating274 =
			// operating275 = operating276 = 1 give 0.003 × 2 × 9 = 0.054. Dividing by design307 ×
			// design350 = 0.054 then gives 1.0.
			baseRate = 0.003 * design349 * operating272 * Math.Pow(operating273, 2.0) * operating274 * operating275 * operating276;
			baseRate /= design307 * design350;
		}
		// Levels 702 and 703 both give 1.25, 704 gives 1.0 and 705 gives about 0.9.
		if (designLevel351 == 702)
			factor129 = 1.25;
		else if (designLevel351 == 703)
			factor129 = 1.25;
		else if (designLevel351 == 704)
			factor129 = 1.0;
		else if (designLevel351 == 705)
			factor129 = 0.8999999761581421;
		// Level 706 gives 3.5, 707 about 1.2, and 708 to 710 each about 1.1.
		if (designLevel352 == 706)
			factor130 = 3.5;
		else if (designLevel352 == 707)
			factor130 = 1.2000000476837158;
		else if (designLevel352 == 708)
			factor130 = 1.100000023841858;
		else if (designLevel352 == 709)
			factor130 = 1.100000023841858;
		else if (designLevel352 == 710)
			factor130 = 1.100000023841858;
		// factor131 = (operating288² + 600)/3000. operating288 = 30 gives (900 + 600)/3000 = 0.5,
		// and 0 gives 0.2.
		double factor131 = (Math.Pow(operating288, 2.0) + 600.0) / 3000.0;
		// The polynomial uses operating256 shifted by 590; for example, 70 becomes 660.
		double temperature = operating256 + 590.0;
		// Each level picks a quadratic a − b·T + c·T². For level 711 with T = 660 this gives 1.42
		// − 1.0164 + 0.6011 ≈ 1.005. Levels other than 711 to 714 leave factor82 at 0.
		switch (designLevel353)
		{
			case 711:
				factor82 = 1.4199999570846558 - 0.00154 * temperature + 1.38E-06 * Math.Pow(temperature, 2.0);
				break;
			case 712:
				factor82 = 2.7899999618530273 - 0.0109 * temperature + 1.24E-05 * Math.Pow(temperature, 2.0);
				break;
			case 713:
				factor82 = 3.799999952316284 - 0.00759 * temperature + 5.07E-06 * Math.Pow(temperature, 2.0);
				break;
			case 714:
				factor82 = 17.59000015258789 - 0.0603 * temperature + 5.34E-05 * Math.Pow(temperature, 2.0);
				break;
		}
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 129)
				factors[index2] = factor129;
			if (factorIds[index2] == 130)
				factors[index2] = factor130;
			if (factorIds[index2] == 131)
				factors[index2] = factor131;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		// All four factors multiply in, so any one of them at 0 zeroes the rate.
		failureRate = quantity * ScaleFactor * baseRate * factor129 * factor130 * factor131 * factor82;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed-rate formula that reads only the count with id 0 and ignores the design readings.
	/// failureRate is quantity × ScaleFactor × about 3.2.
	/// </summary>
	private static int CalculateFormula109(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		double baseRate = 3.200000047683716;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate;
		return SuccessCode;
	}

	/// <summary>
	/// The base rate is operating277 × operating274 / (2 × design349 × design307 × design350),
	/// unless a positive design322 overrides it. It is then multiplied by designLevel354, taken as
	/// a number, and by a temperature polynomial.
	/// </summary>
	private static int CalculateFormula108(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		double factor82 = 0.0;
		design322 = 0.0;
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 277)
				operating277 = operating[index].Weight;
			else if (operatingIds[index] == 289)
				operating274 = operating[index].Weight;
			else if (operatingIds[index] == 256)
				operating256 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 349)
				design349 = design[index1].Weight;
			else if (designIds[index1] == 322)
				design322 = design[index1].Weight;
			else if (designIds[index1] == 307)
				design307 = design[index1].Weight;
			else if (designIds[index1] == 350)
				design350 = design[index1].Weight;
			else if (designIds[index1] == 354)
				designLevel354 = design[index1].Level;
			else if (designIds[index1] == 353)
				designLevel353 = design[index1].Level;
			++index1;
		}
		double baseRate;
		// Like formula 107, this routine clears design322 first. Only a positive value supplied in
		// the current input replaces the computed base rate.
		if (design322 > 0.0)
		{
			baseRate = design322;
		}
		else
		{
			// For example, operating277 = 4, operating274 = 3 and design349 × design307 ×
			// design350 = 2 give 12 / 4 = 3.
			baseRate = operating277 * operating274;
			baseRate /= 2.0 * design349 * design307 * design350;
		}
		// The integer level itself becomes the factor. A level of 2 doubles the rate, and a stored
		// level of 0 zeroes it.
		double factor132 = designLevel354;
		double temperature = operating256 + 590.0;
		// A four-level quadratic in T = operating256 + 590, with its own coefficients written
		// here. Levels other than 711 to 714 leave factor82 at 0.
		switch (designLevel353)
		{
			case 711:
				factor82 = 1.4199999570846558 - 0.00154 * temperature + 1.38E-06 * Math.Pow(temperature, 2.0);
				break;
			case 712:
				factor82 = 2.7899999618530273 - 0.0109 * temperature + 1.24E-05 * Math.Pow(temperature, 2.0);
				break;
			case 713:
				factor82 = 3.799999952316284 - 0.00758 * temperature + 5.07E-06 * Math.Pow(temperature, 2.0);
				break;
			case 714:
				factor82 = 17.59000015258789 - 0.0603 * temperature + 5.43E-05 * Math.Pow(temperature, 2.0);
				break;
		}
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 132)
				factors[index2] = factor132;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			// Neither the id-75 slot nor failureRate is multiplied by ScaleFactor here, so this
			// formula's result does not change with ScaleFactor.
			if (factorIds[index2] == 75)
				factors[index2] = baseRate;
			++index2;
		}
		failureRate = quantity * baseRate * factor132 * factor82;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed base of about 0.58 with four factors. They are a power of operating283 above 75, a
	/// level-dependent power of operating283, a log-scale line through operating285 and
	/// operating286, and a step on operating256.
	/// </summary>
	private static int CalculateFormula114(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		// Constants of the log-scale line used for factor149. slopeDivisor divides the rise
		// between the two points, and slopeFactor moves the second point along that slope.
		double slopeDivisor = 4.3;
		double slopeFactor = 4.35;
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 283)
				operating283 = operating[index].Weight;
			else if (operatingIds[index] == 284)
				operatingLevel284 = operating[index].Level;
			else if (operatingIds[index] == 285)
				operating285 = operating[index].Weight;
			else if (operatingIds[index] == 286)
				operating286 = operating[index].Weight;
			else if (operatingIds[index] == 256)
				operating256 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 337)
				designLevel337 = design[index1].Level;
			else if (designIds[index1] == 213)
				designLevel213 = design[index1].Level;
			++index1;
		}
		double baseRate = 0.5799999833106995;
		// The factor is 1 at or below 75 and (operating283/75)^1.8 above it; for example, 150
		// gives 2^1.8 ≈ 3.48.
		double factor147 = operating283 <= 75.0 ? 1.0 : Math.Pow(operating283 / 75.0, 1.8);
		// factor148 stays 1 for levels other than 756 and 757. Level 756 gives
		// (operating283/10)^1.1 and 757 its square, so 20 gives about 2.14 or exactly 4.
		double factor148 = 1.0;
		if (operatingLevel284 == 756)
			factor148 = Math.Pow(operating283 / 10.0, 1.1);
		else if (operatingLevel284 == 757)
			factor148 = Math.Pow(operating283 / 10.0, 2.0);
		// Level 737 of designLevel213 divides whatever factor148 holds by 3, including the default
		// 1.
		if (designLevel213 == 737)
			factor148 /= 3.0;
		// Scales the stored operating285 in place. Level 739 keeps it, 740 raises it by about 1.3,
		// 741 and 742 scale it by about 0.7, 743 by 0.4 and 744 by 0.1. Any other level leaves it.
		if (designLevel337 == 739)
			operating285 *= 1.0;
		else if (designLevel337 == 740)
			operating285 *= 1.2999999523162842;
		else if (designLevel337 == 741)
			operating285 *= 0.699999988079071;
		else if (designLevel337 == 742)
			operating285 *= 0.699999988079071;
		else if (designLevel337 == 743)
			operating285 *= 0.4000000059604645;
		else if (designLevel337 == 744)
			operating285 *= 0.10000000149011612;
		// first = 2 × (log10 0.0001 − log10 operating285) and second = 1.4 × (log10 0.01 − log10
		// operating286). A reading of 0 gives −∞ from Math.Log10, and a negative one gives NaN.
		double first = Math.Log10(0.0001) - Math.Log10(operating285);
		first *= 2.0;
		double second = Math.Log10(0.01) - Math.Log10(operating286);
		second *= 1.399999976158142;
		// The slope is (first − second)/4.3, and offset = (second − 4.35 × slope)/2.
		double slope = (first - second) / slopeDivisor;
		double offset = second - slopeFactor * slope;
		offset /= 2.0;
		// factor149 = 10^(log10 0.3162 + offset) = 0.3162 × 10^offset. With operating285 = 0.0001
		// (after level 739) and operating286 = 0.01, both logs cancel, so offset = 0 and factor149
		// = 0.3162. An offset of 1 gives 3.162.
		double factor149 = Math.Log10(0.3162);
		factor149 += offset;
		factor149 = Math.Pow(10.0, factor149);
		// factor82 jumps from 1 to about 6.7 only when operating256 exceeds 212; exactly 212 still
		// gives 1.
		double factor82 = 1.0;
		if (operating256 > 212.0)
			factor82 = 6.699999809265137;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 147)
				factors[index2] = factor147;
			if (factorIds[index2] == 148)
				factors[index2] = factor148;
			if (factorIds[index2] == 149)
				factors[index2] = factor149;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor147 * factor148 * factor149 * factor82;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed base of about 2.4 with seven factors. It shares factors 77 and 79 to 83 with formula
	/// 88, which adds factors 76 and 78 and has no factor84.
	/// </summary>
	private static int CalculateFormula89(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 215)
				operating215 = operating[index].Weight;
			else if (operatingIds[index] == 216)
				operating216 = operating[index].Weight;
			else if (operatingIds[index] == 217)
				operating217 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 220)
				operating220 = operating[index].Weight;
			else if (operatingIds[index] == 221)
				operating221 = operating[index].Weight;
			else if (operatingIds[index] == 226)
				operating226 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 294)
				design294 = design[index1].Weight;
			else if (designIds[index1] == 295)
				design295 = design[index1].Weight;
			else if (designIds[index1] == 296)
				design296 = design[index1].Weight;
			else if (designIds[index1] == 298)
				design298 = design[index1].Weight;
			++index1;
		}
		double baseRate = 2.4000000953674316;
		// Above about 0.03, factor77 is 0.055/operating215, so 0.05 gives 1.1. At or below it,
		// factor77 is 4.1 − 79 × operating215, so 0.02 gives 2.52.
		double factor77 = operating215 > 0.029999999329447746 ? 0.054999999701976776 / operating215 : 4.099999904632568 - 79.0 * operating215;
		// factor79 = (design294 / operating216 / 0.55)^4.3. design294 = 0.55 × operating216 gives
		// 1, and twice that ratio gives 2^4.3 ≈ 19.7.
		double factor79 = Math.Pow(design294 / operating216 / 0.550000011920929, 4.3);
		// factor80 is 0.25 up to 15. Above 15 it is operating217^1.65/353, so 30 gives about 0.77.
		double factor80 = operating217 <= 15.0 ? 0.25 : Math.Pow(operating217, 1.65) / 353.0;
		// About 2e−8 divided by operating218, so 1e−8 gives about 2.
		double factor81 = 1.999999987845058E-08 / operating218;
		// factor82 halves for every 18 by which design295 exceeds operating219 and doubles for
		// every 18 below it. For example, design295 = 176 and operating219 = 158 give 2^−1 = 0.5.
		double factor82 = 1.0 / Math.Pow(2.0, (design295 - operating219) / 18.0);
		// factor83 = (operating220/10)³ × operating221 × design296, so operating220 = 20 gives 8
		// before the other two multipliers.
		double factor83 = Math.Pow(operating220 / 10.0, 3.0) * operating221 * design296;
		// operating226 over design298; equal values give 1.
		double factor84 = operating226 / design298;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 77)
				factors[index2] = factor77;
			if (factorIds[index2] == 79)
				factors[index2] = factor79;
			if (factorIds[index2] == 80)
				factors[index2] = factor80;
			if (factorIds[index2] == 81)
				factors[index2] = factor81;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 83)
				factors[index2] = factor83;
			if (factorIds[index2] == 84)
				factors[index2] = factor84;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		// Every factor multiplies in, so one factor at 0 zeroes the rate. An example is factor83
		// with operating220 = 0.
		failureRate = quantity * ScaleFactor * baseRate * factor77 * factor79 * factor80 * factor81 * factor82 * factor83 * factor84;
		return SuccessCode;
	}

	/// <summary>
	/// First reduces operating280 by six factors. It then forms a coefficient and an exponent from
	/// the adjusted value and design303, and derives a count N =
	/// 10^(log10(operating292/coefficient)/exponent). The base rate is 1,000,000 × operating231 /
	/// N.
	/// </summary>
	private static int CalculateFormula111(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		// These four start at 0 and change only for recognised levels. An unmatched level leaves
		// one of them at 0, which zeroes the adjusted operating280; for factor140, which divides,
		// it makes the value infinite instead.
		double factor137 = 0.0;
		double factor138 = 0.0;
		double factor139 = 0.0;
		double factor140 = 0.0;
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 280)
				operating280 = operating[index].Weight;
			else if (operatingIds[index] == 281)
				operatingLevel281 = operating[index].Level;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 282)
				operatingLevel282 = operating[index].Level;
			else if (operatingIds[index] == 231)
				operating231 = operating[index].Weight;
			else if (operatingIds[index] == 292)
				operating292 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 356)
				design356 = design[index1].Weight;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			else if (designIds[index1] == 357)
				designLevel357 = design[index1].Level;
			else if (designIds[index1] == 358)
				designLevel358 = design[index1].Level;
			else if (designIds[index1] == 359)
				designLevel359 = design[index1].Level;
			++index1;
		}
		// factor136 = (0.37 × design356 / 0.3)^−0.1133. design356 ≈ 0.811 gives 1, and larger
		// values give slightly less than 1.
		double factor136 = Math.Pow(0.37 * design356 / 0.3, -0.1133);
		// designLevel281Check tests whether operatingLevel281 is 719. That level gives about 0.923
		// when design303 is at most 220 and 1.0 above it. Level 717 gives 1.0 and 718 about 0.577.
		if (designLevel281Check())
			factor137 = design303 <= 220.0 ? 0.9229999780654907 : 1.0;
		else if (operatingLevel281 == 717)
			factor137 = 1.0;
		else if (operatingLevel281 == 718)
			factor137 = 0.5770000219345093;
		// Above 160, factor82 is 620/(460 + operating219), so 200 gives 620/660 ≈ 0.94. At or
		// below 160 it is 1.
		double factor82 = operating219 > 160.0 ? 620.0 / (460.0 + operating219) : 1.0;
		// Levels 720 to 723 map to 1.0, 0.8, 0.6 and 0.4.
		if (operatingLevel282 == 720)
			factor138 = 1.0;
		else if (operatingLevel282 == 721)
			factor138 = 0.800000011920929;
		else if (operatingLevel282 == 722)
			factor138 = 0.6000000238418579;
		else if (operatingLevel282 == 723)
			factor138 = 0.4000000059604645;
		// Levels 724 and 725 give 1.0, 726 about 0.65 and 727 about 0.86.
		if (designLevel357 == 724)
			factor139 = 1.0;
		else if (designLevel357 == 725)
			factor139 = 1.0;
		else if (designLevel357 == 726)
			factor139 = 0.6499999761581421;
		else if (designLevel357 == 727)
			factor139 = 0.8600000143051147;
		// factor140 depends on both levels. Level 728 gives 2.2 when designLevel359 is 730 and 2.8
		// otherwise; 729 gives 3.0 or 3.8.
		if (designLevel358 == 728)
			factor140 = designLevel359 == 730 ? 2.200000047683716 : 2.799999952316284;
		else if (designLevel358 == 729)
			factor140 = designLevel359 == 730 ? 3.0 : 3.799999952316284;
		// The adjusted limit is written back to the shared field, with factor140 dividing rather
		// than multiplying. For example, 50,000 with the other five factors at 1 and factor140 =
		// 2.2 becomes about 22,727.
		operating280 = operating280 * factor136 * factor137 * factor82 * factor138 * factor139 / factor140;
		// coefficient = (0.9 × design303 × 1000)² / adjusted limit. With design303 = 100 and a
		// limit of 50,000 this is 8.1e9 / 5e4 = 162,000.
		double fatigueCoefficient = Math.Pow(0.9 * design303 * 1000.0, 2.0) / operating280;
		// exponent = −log10(0.9 × design303 × 1000 / limit) / 3. With the numbers above, this is
		// −log10(1.8)/3 ≈ −0.0851.
		double fatigueExponent = -Math.Log10(0.9 * (design303 * 1000.0 / operating280)) / 3.0;
		// Continuing the example, operating292 = 81,000 gives log10(0.5) ≈ −0.301. Dividing by
		// −0.0851 gives about 3.54, so N ≈ 3,450.
		double cycles = Math.Log10(operating292 / fatigueCoefficient) / fatigueExponent;
		cycles = Math.Pow(10.0, cycles);
		// With N ≈ 3,450 and operating231 = 1, the base rate is about 290.
		double baseRate = 1000000.0 * operating231 / cycles;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 136)
				factors[index2] = factor136;
			if (factorIds[index2] == 137)
				factors[index2] = factor137;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 138)
				factors[index2] = factor138;
			if (factorIds[index2] == 139)
				factors[index2] = factor139;
			if (factorIds[index2] == 140)
				factors[index2] = factor140;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		// The six factors are already folded into the adjusted limit, so failureRate uses only
		// quantity, ScaleFactor and the base rate. The factor slots just report the six values.
		failureRate = quantity * ScaleFactor * baseRate;
		return SuccessCode;
	}

	/// <summary>
	/// True when the stored operatingLevel281 is 719. Formula 111 uses it to select the factor137
	/// branch that depends on design303.
	/// </summary>
	private static bool designLevel281Check()
	{
		return operatingLevel281 == 719;
	}

	/// <summary>
	/// Loads the same readings as formula 111 and fails when operating280, as stored after the
	/// scan, is zero or negative. If the current input has no id 280, the value an earlier call
	/// left in the field is the one tested.
	/// </summary>
	private static int ValidateFormula111(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, ref string message)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 280)
				operating280 = operating[index].Weight;
			else if (operatingIds[index] == 281)
				operatingLevel281 = operating[index].Level;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 282)
				operatingLevel282 = operating[index].Level;
			else if (operatingIds[index] == 231)
				operating231 = operating[index].Weight;
			else if (operatingIds[index] == 292)
				operating292 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 356)
				design356 = design[index1].Weight;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			else if (designIds[index1] == 357)
				designLevel357 = design[index1].Level;
			else if (designIds[index1] == 358)
				designLevel358 = design[index1].Level;
			else if (designIds[index1] == 359)
				designLevel359 = design[index1].Level;
			++index1;
		}
		if (operating280 <= 0.0)
		{
			message = " Endurance Limit must be greater than zero ";
			return 0;
		}

		return 1;
	}

	/// <summary>
	/// Base rate 60,000,000/operating260, times six factors. They are a ratio of two
	/// radius-weighted expressions, a second expression over design303 and the radius spread, a
	/// level step, a power of operating219, a polynomial ratio chosen by operatingLevel270, and a
	/// linear term in operating271.
	/// </summary>
	private static int CalculateFormula106(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 260)
				operating260 = operating[index].Weight;
			else if (operatingIds[index] == 261)
				operating261 = operating[index].Weight;
			else if (operatingIds[index] == 262)
				operating262 = operating[index].Weight;
			else if (operatingIds[index] == 263)
				operating263 = operating[index].Weight;
			else if (operatingIds[index] == 264)
				operating264 = operating[index].Weight;
			else if (operatingIds[index] == 265)
				operating265 = operating[index].Weight;
			else if (operatingIds[index] == 266)
				operating266 = operating[index].Weight;
			else if (operatingIds[index] == 267)
				operating267 = operating[index].Weight;
			else if (operatingIds[index] == 268)
				operatingLevel268 = operating[index].Level;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 269)
				operating269 = operating[index].Weight;
			else if (operatingIds[index] == 270)
				operatingLevel270 = operating[index].Level;
			else if (operatingIds[index] == 271)
				operating271 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 345)
				design345 = design[index1].Weight;
			else if (designIds[index1] == 346)
				design346 = design[index1].Weight;
			else if (designIds[index1] == 347)
				design347 = design[index1].Weight;
			else if (designIds[index1] == 348)
				design348 = design[index1].Weight;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			++index1;
		}
		// For example, operating260 = 60,000 gives 1,000.
		double baseRate = 60000000.0 / operating260;
		// The squares of design347, design348 and operating263 feed both factor124 and factor125.
		// ValidateFormula106 requires design347 to be below design348.
		double innerSquared = Math.Pow(design347, 2.0);
		double outerSquared = Math.Pow(design348, 2.0);
		double radiusSquared = Math.Pow(operating263, 2.0);
		// factor124 compares an expression in operating261 and operating262 with the same
		// expression in design345 and design346. When operating261 equals design345 and
		// operating262 equals design346, the two match and factor124 is 1.
		double numerator = operating262 * innerSquared - operating261 * outerSquared + innerSquared * outerSquared * (operating261 - operating262) / radiusSquared;
		double denominator = design346 * innerSquared - design345 * outerSquared + innerSquared * outerSquared * (design345 - design346) / radiusSquared;
		double factor124 = numerator / denominator;
		// With a and b the inner and outer squares, this divides 1.7a(2·operating265 −
		// 0.3·operating267) − 0.7·operating264(a + b) − 0.3·operating266(a + b) by
		// 1.4·design303·(b − a). For non-negative radii that pass the validation, b − a is
		// positive.
		double factor125 = 1.7000000476837158 * innerSquared * (2.0 * operating265 - 0.30000001192092896 * operating267) - 0.699999988079071 * operating264 * (innerSquared + outerSquared) - 0.30000001192092896 * operating266 * (innerSquared + outerSquared);
		factor125 /= 1.399999976158142 * design303 * (outerSquared - innerSquared);
		// Level 698 raises the rate by 25%; any other level leaves it unchanged.
		double factor126 = operatingLevel268 == 698 ? 1.25 : 1.0;
		// factor82 = (operating219/200)^−4.97, so 200 gives 1 and 400 gives about 0.032.
		double factor82 = Math.Pow(operating219 / 200.0, -4.97);
		double factor127;
		// For any level but 700, a fifth-degree polynomial is evaluated at operating269 and at
		// operating219, and factor127 is (reference/actual)^0.2. Level 700 uses a cubic with the
		// exponent 0.46. Equal readings give 1 either way.
		if (operatingLevel270 != 700)
		{
			double reference = 17.399999618530273 - 0.5 * operating269 + 0.006000000052154064 * Math.Pow(operating269, 2.0);
			reference = reference - 3.600000127335079E-05 * Math.Pow(operating269, 3.0) + 1.07E-07 * Math.Pow(operating269, 4.0);
			reference -= 1.25E-10 * Math.Pow(operating269, 5.0);
			double actual = 17.399999618530273 - 0.5 * operating219 + 0.006000000052154064 * Math.Pow(operating219, 2.0);
			actual = actual - 3.600000127335079E-05 * Math.Pow(operating219, 3.0) + 1.07E-07 * Math.Pow(operating219, 4.0);
			actual -= 1.25E-10 * Math.Pow(operating219, 5.0);
			factor127 = Math.Pow(reference / actual, 0.2);
		}
		else
		{
			double reference = 0.03999999910593033 - 0.000386 * operating269 + 1.8E-06 * Math.Pow(operating269, 2.0);
			reference -= 3.04E-09 * Math.Pow(operating269, 3.0);
			double actual = 0.03999999910593033 - 0.000386 * operating219 + 1.8E-06 * Math.Pow(operating219, 2.0);
			actual -= 3.04E-09 * Math.Pow(operating219, 3.0);
			factor127 = Math.Pow(reference / actual, 0.46);
		}
		// Level 700 gives 1 + 0.61 × operating271 and other levels 1 + 2.64 × operating271, so
		// operating271 = 0.5 gives 1.305 or 2.32.
		double factor128 = operatingLevel270 == 700 ? 1.0 + 0.6100000143051147 * operating271 : 1.0 + 2.640000104904175 * operating271;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 124)
				factors[index2] = factor124;
			if (factorIds[index2] == 125)
				factors[index2] = factor125;
			if (factorIds[index2] == 126)
				factors[index2] = factor126;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 127)
				factors[index2] = factor127;
			if (factorIds[index2] == 128)
				factors[index2] = factor128;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor124 * factor125 * factor126 * factor82 * factor127 * factor128;
		return SuccessCode;
	}

	/// <summary>
	/// Loads the readings formula 106 uses and fails when design347 is not below design348, as
	/// stored after the scan. Equal values fail too.
	/// </summary>
	private static int ValidateFormula106(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, ref string message)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 260)
				operating260 = operating[index].Weight;
			else if (operatingIds[index] == 261)
				operating261 = operating[index].Weight;
			else if (operatingIds[index] == 262)
				operating262 = operating[index].Weight;
			else if (operatingIds[index] == 263)
				operating263 = operating[index].Weight;
			else if (operatingIds[index] == 264)
				operating264 = operating[index].Weight;
			else if (operatingIds[index] == 265)
				operating265 = operating[index].Weight;
			else if (operatingIds[index] == 266)
				operating266 = operating[index].Weight;
			else if (operatingIds[index] == 267)
				operating267 = operating[index].Weight;
			else if (operatingIds[index] == 268)
				operatingLevel268 = operating[index].Level;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 269)
				operating269 = operating[index].Weight;
			else if (operatingIds[index] == 270)
				operatingLevel270 = operating[index].Level;
			else if (operatingIds[index] == 271)
				operating271 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 345)
				design345 = design[index1].Weight;
			else if (designIds[index1] == 346)
				design346 = design[index1].Weight;
			else if (designIds[index1] == 347)
				design347 = design[index1].Weight;
			else if (designIds[index1] == 348)
				design348 = design[index1].Weight;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			++index1;
		}
		if (design347 >= design348)
		{
			message = " inner radius should be less than outer radius ";
			return 0;
		}

		return 1;
	}

	/// <summary>
	/// The base rate is the design322 value itself, scaled by six factors. They are two load
	/// ratios, a power of operating243, a 0.54-power ratio, a cubic temperature ratio and
	/// operating244 as given.
	/// </summary>
	private static int CalculateFormula101(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 241)
				operating241 = operating[index].Weight;
			else if (operatingIds[index] == 242)
				operating242 = operating[index].Weight;
			else if (operatingIds[index] == 243)
				operating243 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 244)
				operating244 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 322)
				design322 = design[index1].Weight;
			else if (designIds[index1] == 321)
				design321 = design[index1].Weight;
			else if (designIds[index1] == 323)
				design323 = design[index1].Weight;
			else if (designIds[index1] == 327)
				design327 = design[index1].Weight;
			else if (designIds[index1] == 295)
				design295 = design[index1].Weight;
			++index1;
		}
		// The base rate is whatever design322 holds after the scan, and a value of 0 zeroes the
		// whole result.
		double baseRate = design322;
		// factor113 = 1 + (operating241/design321)^0.7, so equal values give 2.
		double factor113 = 1.0 + Math.Pow(operating241 / design321, 0.7);
		// factor114 = (operating242/design323/0.5)^4.69, so operating242 equal to half of
		// design323 gives 1.
		double factor114 = Math.Pow(operating242 / design323 / 0.5, 4.69);
		// factor115 = 12.44 × operating243^2.36, so operating243 = 1 gives about 12.44 and 0 gives
		// 0.
		double factor115 = 12.4399995803833 * Math.Pow(operating243, 2.36);
		double factor116 = Math.Pow(design327 / operating218, 0.54);
		// Both temperatures are shifted by 459.67 before the ratio, so 70 becomes 529.67. The
		// shift is written into the shared fields, so operating219 and design295 keep the shifted
		// values after this call.
		operating219 += 459.67;
		design295 += 459.67;
		// Equal shifted temperatures give 1, and an operating value 10% higher gives 1.331.
		double factor117 = Math.Pow(operating219 / design295, 3.0);
		double factor118 = operating244;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 113)
				factors[index2] = factor113;
			if (factorIds[index2] == 114)
				factors[index2] = factor114;
			if (factorIds[index2] == 115)
				factors[index2] = factor115;
			if (factorIds[index2] == 116)
				factors[index2] = factor116;
			if (factorIds[index2] == 117)
				factors[index2] = factor117;
			if (factorIds[index2] == 118)
				factors[index2] = factor118;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor113 * factor114 * factor115 * factor116 * factor117 * factor118;
		return SuccessCode;
	}

	/// <summary>
	/// The base rate is chosen by designLevel360. Level 732 gives about 0.01, 733 and 735 give
	/// about 0.001 × operating231, 734 gives 3.0 and 736 about 0.001. Any other level leaves the
	/// base rate and failureRate at 0.
	/// </summary>
	private static int CalculateFormula113(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		double baseRate = 0.0;
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 231)
				operating231 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 360)
				designLevel360 = design[index2].Level;
			++index2;
		}
		if (designLevel360 == 732)
			baseRate = 0.009999999776482582;
		else if (designLevel360 == 733)
			baseRate = 0.0010000000474974513 * operating231;
		else if (designLevel360 == 734)
			baseRate = 3.0;
		else if (designLevel360 == 735)
			baseRate = 0.0010000000474974513 * operating231;
		else if (designLevel360 == 736)
			baseRate = 0.0010000000474974513;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate;
		return SuccessCode;
	}

	/// <summary>
	/// The base rate comes from design355 or a default. It is multiplied by an exponential
	/// temperature factor, a step on operating233 above design313, and a factor133 looked up from
	/// two operating levels.
	/// </summary>
	private static int CalculateFormula110(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 219)
				operating219 = operating[index1].Weight;
			else if (operatingIds[index1] == 233)
				operating233 = operating[index1].Weight;
			else if (operatingIds[index1] == 278)
				operatingLevel278 = operating[index1].Level;
			else if (operatingIds[index1] == 279)
				operatingLevel279 = operating[index1].Level;
			else if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 355)
				design355 = design[index2].Weight;
			else if (designIds[index2] == 295)
				design295 = design[index2].Weight;
			else if (designIds[index2] == 313)
				design313 = design[index2].Weight;
			++index2;
		}
		double baseRate;
		double lifeFactor;
		// A positive design355 gives a base of 1,000,000/design355 with lifeFactor 1, so 200,000
		// gives 5. Otherwise the base is about 5.65 and factor82 is multiplied by 12.5. design355
		// is never reset, so an earlier positive value still applies when id 355 is absent.
		if (design355 > 0.0)
		{
			baseRate = 1000000.0 / design355;
			lifeFactor = 1.0;
		}
		else
		{
			baseRate = 5.650000095367432;
			lifeFactor = 12.5;
		}
		// Both temperatures are converted in place from Fahrenheit to Celsius, so 212 becomes 100.
		// The shared fields keep the Celsius values afterwards, and other formulas also read
		// design295 and operating219.
		design295 = (design295 - 32.0) * 5.0 / 9.0;
		operating219 = (operating219 - 32.0) * 5.0 / 9.0;
		// exponent = 2357 × (1/(design295 + 273) − 1/(operating219 + 273)). For example, 100 and
		// 127 give about 0.4265, so factor82 ≈ 2.67 × lifeFactor. Equal temperatures give
		// lifeFactor itself.
		double exponent = 1.0 / (design295 + 273.0) - 1.0 / (operating219 + 273.0);
		exponent *= 2357.0;
		double factor82 = lifeFactor * Math.Pow(10.0, exponent);
		// Above design313 the factor grows by half the relative excess, so operating233 = 15 with
		// design313 = 10 gives 1.25. At or below design313 it is 1.
		double factor103 = operating233 > design313 ? 1.0 + 0.5 * ((operating233 - design313) / design313) : 1.0;
		// factor133 defaults to 1, and only these pairs change it. Level 745 gives 4 with 753 and
		// 16 with 754; 746 gives 8 with 753; 747 gives 4 and 748 gives 8 with 752; 749 gives 16
		// with 752.
		double factor133 = 1.0;
		if (operatingLevel279 == 745)
		{
			if (operatingLevel278 == 753)
				factor133 = 4.0;
			else if (operatingLevel278 == 754)
				factor133 = 16.0;
		}
		else if (operatingLevel279 == 746)
		{
			if (operatingLevel278 == 753)
				factor133 = 8.0;
		}
		else if (operatingLevel279 == 747)
		{
			if (operatingLevel278 == 752)
				factor133 = 4.0;
		}
		else if (operatingLevel279 == 748)
		{
			if (operatingLevel278 == 752)
				factor133 = 8.0;
		}
		else if (operatingLevel279 == 749 && operatingLevel278 == 752)
			factor133 = 16.0;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 82)
				factors[index3] = factor82;
			if (factorIds[index3] == 103)
				factors[index3] = factor103;
			if (factorIds[index3] == 133)
				factors[index3] = factor133;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor82 * factor103 * factor133;
		return SuccessCode;
	}

	/// <summary>
	/// Loads formula 110's readings and rejects some pairs of operatingLevel279 and
	/// operatingLevel278, each group with its own message. Every pair that formula 110 maps to 4, 8
	/// or 16 passes, as do pairs whose levels appear in no rule.
	/// </summary>
	private static int ValidateFormula110(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, ref string message)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 233)
				operating233 = operating[index].Weight;
			else if (operatingIds[index] == 278)
				operatingLevel278 = operating[index].Level;
			else if (operatingIds[index] == 279)
				operatingLevel279 = operating[index].Level;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 355)
				design355 = design[index1].Weight;
			else if (designIds[index1] == 295)
				design295 = design[index1].Weight;
			else if (designIds[index1] == 313)
				design313 = design[index1].Weight;
			++index1;
		}
		// The rules are tested in order and the first match sets message. They reject 746 with
		// 754, then 747, 748 and 749 each with 753 or 754.
		if (operatingLevel279 == 746 && operatingLevel278 == 754)
		{
			message = " Max. altitude 50K feet for 30 deg. temp. rise ";
			return 0;
		}
		if (operatingLevel279 == 747 && operatingLevel278 == 753 || operatingLevel279 == 747 && operatingLevel278 == 754)
		{
			message = " Max. altitude 40K feet for 40 deg. temp. rise ";
			return 0;
		}
		if (operatingLevel279 == 748 && operatingLevel278 == 753 || operatingLevel279 == 748 && operatingLevel278 == 754)
		{
			message = " Max. altitude 40K feet for 50 deg. temp. rise ";
			return 0;
		}

		if (operatingLevel279 == 749 && operatingLevel278 == 753 || operatingLevel279 == 749 && operatingLevel278 == 754)
		{
			message = " Max. altitude 40K feet for 60 deg. temp. rise ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Base rate 1,000,000/design311 times operating231, multiplied by five factors. They are a
	/// level-chosen polynomial in design303, a temperature step, a linear term in operating220, a
	/// sum of four cubed-length-over-section terms, and a curve factor in the deflection
	/// percentage.
	/// </summary>
	private static int CalculateFormula104(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		double factor120 = 0.0;
		double term5 = 0.0;
		double term6 = 0.0;
		// Breakpoints for level 685 above 110%. curvePercents[i] pairs with curveValues[i], and
		// the code interpolates linearly between neighbours from 110 to 170.
		double[] curveValues = new double[7]
		{
		  1.0,
		  2.35,
		  3.7,
		  4.9,
		  5.8,
		  6.5,
		  6.7
		};
		double[] curvePercents = new double[7]
		{
		  110.0,
		  120.0,
		  130.0,
		  140.0,
		  150.0,
		  160.0,
		  170.0
		};
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 219)
				operating219 = operating[index1].Weight;
			else if (operatingIds[index1] == 220)
				operating220 = operating[index1].Weight;
			else if (operatingIds[index1] == 258)
				operating258 = operating[index1].Weight;
			else if (operatingIds[index1] == 259)
				operating259 = operating[index1].Weight;
			else if (operatingIds[index1] == 231)
				operating231 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 311)
				design311 = design[index2].Weight;
			else if (designIds[index2] == 303)
				design303 = design[index2].Weight;
			else if (designIds[index2] == 335)
				designLevel335 = design[index2].Level;
			else if (designIds[index2] == 336)
				design336 = design[index2].Weight;
			else if (designIds[index2] == 338)
				design338 = design[index2].Weight;
			else if (designIds[index2] == 339)
				design339 = design[index2].Weight;
			else if (designIds[index2] == 340)
				design340 = design[index2].Weight;
			else if (designIds[index2] == 341)
				design341 = design[index2].Weight;
			else if (designIds[index2] == 361)
				design361 = design[index2].Weight;
			else if (designIds[index2] == 362)
				design362 = design[index2].Weight;
			else if (designIds[index2] == 222)
				design222 = design[index2].Weight;
			else if (designIds[index2] == 223)
				design223 = design[index2].Weight;
			else if (designIds[index2] == 342)
				design342 = design[index2].Weight;
			else if (designIds[index2] == 343)
				designLevel343 = design[index2].Level;
			++index2;
		}
		double baseRate = 1000000.0 / design311;
		// Level 680 gives 1, 681 about 0.89, and 682 to 684 give polynomials in design303. For 682
		// with design303 = 100 that is 0.94 − 0.46 + 0.0837 ≈ 0.564. Other levels leave factor120
		// at 0 and zero the rate.
		if (designLevel335 == 680)
			factor120 = 1.0;
		else if (designLevel335 == 681)
			factor120 = 0.8899999856948853;
		else if (designLevel335 == 682)
			factor120 = 0.9399999976158142 - 0.004600000102072954 * design303 + 8.37E-06 * Math.Pow(design303, 2.0);
		else if (designLevel335 == 683)
			factor120 = 1.0700000524520874 - 0.005100000184029341 * design303 + 2.21E-05 * Math.Pow(design303, 2.0) - 3.57E-08 * Math.Pow(design303, 3.0);
		else if (designLevel335 == 684)
			factor120 = 0.74594 + 7.58E-06 * Math.Pow(design303, 2.0);
		// Uses the same 160 threshold and 620/(460 + T) form as formula 111.
		double factor82 = operating219 > 160.0 ? 620.0 / (460.0 + operating219) : 1.0;
		// factor121 = 0.6 + 0.5 × operating220, so 0.8 gives 1.0.
		double factor121 = 0.6000000238418579 + 0.5 * operating220;
		// Each term divides a length cubed, or a difference of cubes, by π·d⁴/64 of a design
		// diameter. term1 uses design340 over design222, term2 design339³ − design340³ over
		// design362, term3 design338³ − design339³ over design361, and term4 design341 over
		// design223.
		double term1 = 3.141590118408203 * Math.Pow(design222, 4.0) / 64.0;
		term1 = Math.Pow(design340, 3.0) / term1;
		double term2 = 3.141590118408203 * Math.Pow(design362, 4.0) / 64.0;
		term2 = (Math.Pow(design339, 3.0) - Math.Pow(design340, 3.0)) / term2;
		double term3 = 3.141590118408203 * Math.Pow(design361, 4.0) / 64.0;
		term3 = (Math.Pow(design338, 3.0) - Math.Pow(design339, 3.0)) / term3;
		double term4 = 3.141590118408203 * Math.Pow(design223, 4.0) / 64.0;
		term4 = Math.Pow(design341, 3.0) / term4;
		// factor122 = operating258 / (3 × design336) × (term1 + term2 + term3 + term4).
		double factor122 = operating258 / (3.0 * design336) * (term1 + term2 + term3 + term4);
		// Percentage of operating259 relative to design342, so 12.5 over 10 gives 125.
		double deflectionPercent = operating259 / design342 * 100.0;
		// The four terms are reused as polynomial coefficients for factor123, so they are reset to
		// 0 first. term5 and term6 keep their initial 0 unless a branch sets them.
		term1 = term2 = term3 = term4 = 0.0;
		if (designLevel343 == 685)
		{
			// Below 100% the curve is a cubic. At 50 it gives 9.94 − 0.45 − 2.5 + 0.221 ≈ 7.21.
			if (deflectionPercent < 100.0)
			{
				term1 = 9.94;
				term2 = -0.009 * deflectionPercent;
				term3 = -0.001 * Math.Pow(deflectionPercent, 2.0);
				term4 = 1.77E-06 * Math.Pow(deflectionPercent, 3.0);
				term5 = 0.0;
				term6 = 0.0;
			}
			else if (deflectionPercent >= 100.0 && deflectionPercent <= 110.0)
			{
				// From 100 to 110 inclusive, the factor is exactly 1.
				term1 = 1.0;
				term2 = 0.0;
				term3 = 0.0;
				term4 = 0.0;
				term5 = 0.0;
				term6 = 0.0;
			}
			else
			{
				// Above 110 the code interpolates on the table, so 125 lies between 120 and 130
				// and gives 2.35 + 0.5 × (3.7 − 2.35) = 3.025. A value on a shared breakpoint
				// matches two segments, and the later one rewrites the same number. Above 170 no
				// segment matches, so term1 stays 0.
				for (int point = 0; point < 6; ++point)
				{
					if (deflectionPercent >= curvePercents[point] && deflectionPercent <= curvePercents[point + 1])
						term1 = curveValues[point] + (deflectionPercent - curvePercents[point]) / (curvePercents[point + 1] - curvePercents[point]) * (curveValues[point + 1] - curveValues[point]);
				}
				term2 = 0.0;
				term3 = 0.0;
				term4 = 0.0;
				term5 = 0.0;
				term6 = 0.0;
			}
		}
		else if (designLevel343 == 686)
		{
			// Level 686 uses a fifth-degree polynomial over the whole range.
			term1 = 5.305;
			term2 = -0.0055 * deflectionPercent;
			term3 = -0.0012 * Math.Pow(deflectionPercent, 2.0);
			term4 = 1.26E-05 * Math.Pow(deflectionPercent, 3.0);
			term5 = -4.63E-08 * Math.Pow(deflectionPercent, 4.0);
			term6 = 6.77E-11 * Math.Pow(deflectionPercent, 5.0);
		}
		else if (designLevel343 == 687)
		{
			// Level 687 uses a quadratic that gives 1.029 − 0.3 + 0.0411 ≈ 0.770 at 100. Any other
			// level leaves all six terms at 0, so factor123 is 0.
			term1 = 1.029;
			term2 = -0.003 * deflectionPercent;
			term3 = 4.11E-06 * Math.Pow(deflectionPercent, 2.0);
			term4 = 0.0;
			term5 = 0.0;
			term6 = 0.0;
		}
		double factor123 = term1 + term2 + term3 + term4 + term5 + term6;
		// operating231 is applied here, before the slots are filled, so the id-75 slot reports the
		// scaled base rate.
		baseRate *= operating231;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 120)
				factors[index3] = factor120;
			if (factorIds[index3] == 82)
				factors[index3] = factor82;
			if (factorIds[index3] == 121)
				factors[index3] = factor121;
			if (factorIds[index3] == 122)
				factors[index3] = factor122;
			if (factorIds[index3] == 123)
				factors[index3] = factor123;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor120 * factor82 * factor121 * factor122 * factor123;
		return SuccessCode;
	}

	/// <summary>
	/// The base rate comes from the design322 override when it is positive; otherwise a ten-entry
	/// table keyed by designLevel344, levels 688 to 697, supplies it. An unlisted level leaves it
	/// at 0. Only the id-75 slot is written.
	/// </summary>
	private static int CalculateFormula105(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		double baseRate = 0.0;
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		// Reset so that only a positive id 322 in the current input can override the table.
		design322 = 0.0;
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 344)
				designLevel344 = design[index2].Level;
			else if (designIds[index2] == 322)
				design322 = design[index2].Weight;
			++index2;
		}
		if (design322 <= 0.0)
		{
			if (designLevel344 == 688)
				baseRate = 0.20000000670552254;
			else if (designLevel344 == 689)
				baseRate = 0.12000000104308128;
			else if (designLevel344 == 690)
				baseRate = 0.20000000670552254;
			else if (designLevel344 == 691)
				baseRate = 1.175000011920929;
			else if (designLevel344 == 692)
				baseRate = 0.5750000029802322;
			else if (designLevel344 == 693)
				baseRate = 0.4000000134110451;
			else if (designLevel344 == 694)
				baseRate = 1.050000011920929;
			else if (designLevel344 == 695)
				baseRate = 0.75;
			else if (designLevel344 == 696)
				baseRate = 0.45000000298023224;
			else if (designLevel344 == 697)
				baseRate = 0.5749999955296516;
		}
		else
			baseRate = design322;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate;
		return SuccessCode;
	}

	/// <summary>
	/// Uses the same shape and base of about 2.4 as formula 89. It adds factor76 from operating214
	/// and factor78 from design293, and has no factor84.
	/// </summary>
	private static int CalculateFormula88(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 214)
				operating214 = operating[index].Weight;
			else if (operatingIds[index] == 215)
				operating215 = operating[index].Weight;
			else if (operatingIds[index] == 216)
				operating216 = operating[index].Weight;
			else if (operatingIds[index] == 217)
				operating217 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 220)
				operating220 = operating[index].Weight;
			else if (operatingIds[index] == 221)
				operating221 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 293)
				design293 = design[index1].Weight;
			else if (designIds[index1] == 294)
				design294 = design[index1].Weight;
			else if (designIds[index1] == 295)
				design295 = design[index1].Weight;
			else if (designIds[index1] == 296)
				design296 = design[index1].Weight;
			++index1;
		}
		double baseRate = 2.4000000953674316;
		// factor76 is 0.25 below 1500 and (operating214/3000)² from 1500 up. The two branches meet
		// at 1500, where the square is also 0.25, and 3000 gives 1.
		double factor76 = operating214 < 1500.0 ? 0.25 : Math.Pow(operating214 / 3000.0, 2.0);
		double factor77 = operating215 > 0.029999999329447746 ? 0.054999999701976776 / operating215 : 4.099999904632568 - 79.0 * operating215;
		// factor78 = 1.1 × design293 + 0.32, so design293 = 0.5 gives 0.87.
		double factor78 = 1.100000023841858 * design293 + 0.3199999928474426;
		double factor79 = Math.Pow(design294 / operating216 / 0.550000011920929, 4.3);
		double factor80 = operating217 <= 15.0 ? 0.25 : Math.Pow(operating217, 1.65) / 353.0;
		double factor81 = 1.999999987845058E-08 / operating218;
		double factor82 = 1.0 / Math.Pow(2.0, (design295 - operating219) / 18.0);
		double factor83 = Math.Pow(operating220 / 10.0, 3.0) * operating221 * design296;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 76)
				factors[index2] = factor76;
			if (factorIds[index2] == 77)
				factors[index2] = factor77;
			if (factorIds[index2] == 78)
				factors[index2] = factor78;
			if (factorIds[index2] == 79)
				factors[index2] = factor79;
			if (factorIds[index2] == 80)
				factors[index2] = factor80;
			if (factorIds[index2] == 81)
				factors[index2] = factor81;
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 83)
				factors[index2] = factor83;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor76 * factor77 * factor78 * factor79 * factor80 * factor81 * factor82 * factor83;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed base of about 0.001, so quantity 4 with ScaleFactor 1 gives about 0.004. The design
	/// readings are ignored.
	/// </summary>
	private static int CalculateFormula112(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		double baseRate = 0.0010000000474974513;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed base of about 23.8 multiplied by ten factors. Most are cube or sixth powers of a value
	/// against a reference (11.5, 0.085, 0.58, 14, 190, 1.07), so each equals 1 when its input
	/// matches the reference.
	/// </summary>
	private static int CalculateFormula90(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 227)
				operating227 = operating[index].Weight;
			else if (operatingIds[index] == 228)
				operating228 = operating[index].Weight;
			else if (operatingIds[index] == 229)
				operating229 = operating[index].Weight;
			else if (operatingIds[index] == 230)
				operating230 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 299)
				design299 = design[index1].Weight;
			else if (designIds[index1] == 300)
				design300 = design[index1].Weight;
			else if (designIds[index1] == 301)
				design301 = design[index1].Weight;
			else if (designIds[index1] == 302)
				designLevel302 = design[index1].Level;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			++index1;
		}
		double baseRate = 23.799999237060547;
		// design299, design300 and operating227 raise the rate, while design301, designLevel302
		// and design303 sit in denominators and lower it. design301 has a sixth power, so halving
		// it multiplies the rate by 64.
		double factor85 = Math.Pow(design299 / 11.5, 3.0);
		double factor86 = Math.Pow(design300 / 0.08500000089406967, 3.0);
		double factor87 = Math.Pow(0.5799999833106995 / design301, 6.0);
		// designLevel302 is an integer level used as a number, so 14 gives 1 and 7 gives 8.
		double factor88 = Math.Pow(14.0 / designLevel302, 3.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		double factor90 = Math.Pow(operating227 / 1.0700000524520874, 3.0);
		// springIndex C = design301/design300, and wahlFactor = (4C − 1)/(4C − 4) + 0.615/C. At
		// the reference values 0.58 and 0.085, C ≈ 6.82 and wahlFactor ≈ 1.219, so factor91 ≈ 1.
		double springIndex = design301 / design300;
		double wahlFactor = (4.0 * springIndex - 1.0) / (4.0 * springIndex - 4.0) + 0.6150000095367432 / springIndex;
		double factor91 = Math.Pow(wahlFactor / 1.218999981880188, 3.0);
		// factor92 is 1 up to 300 and (operating228/300)^6 above it, so 600 gives 64.
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		// operating229 and operating230 enter the product unchanged.
		double factor93 = operating229;
		double factor94 = operating230;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 85)
				factors[index2] = factor85;
			if (factorIds[index2] == 86)
				factors[index2] = factor86;
			if (factorIds[index2] == 87)
				factors[index2] = factor87;
			if (factorIds[index2] == 88)
				factors[index2] = factor88;
			if (factorIds[index2] == 89)
				factors[index2] = factor89;
			if (factorIds[index2] == 90)
				factors[index2] = factor90;
			if (factorIds[index2] == 91)
				factors[index2] = factor91;
			if (factorIds[index2] == 92)
				factors[index2] = factor92;
			if (factorIds[index2] == 93)
				factors[index2] = factor93;
			if (factorIds[index2] == 94)
				factors[index2] = factor94;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor85 * factor86 * factor87 * factor88 * factor89 * factor90 * factor91 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Adds three rates instead of taking one product. They are the fixed base times a temperature
	/// factor, design312 as rate142, and a rate143 chosen by operatingLevel232. All three are
	/// multiplied by operating231 before the sum.
	/// </summary>
	private static int CalculateFormula97(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		double rate143 = 0.0;
		double factor103 = 0.0;
		double factor104 = 0.0;
		double factor105 = 0.0;
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 248)
				operating248 = operating[index].Weight;
			else if (operatingIds[index] == 251)
				operating251 = operating[index].Weight;
			else if (operatingIds[index] == 252)
				operating252 = operating[index].Weight;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 233)
				operating233 = operating[index].Weight;
			else if (operatingIds[index] == 234)
				operating234 = operating[index].Weight;
			else if (operatingIds[index] == 235)
				operating235 = operating[index].Weight;
			else if (operatingIds[index] == 231)
				operating231 = operating[index].Weight;
			else if (operatingIds[index] == 232)
				operatingLevel232 = operating[index].Level;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 301)
				design301 = design[index1].Weight;
			else if (designIds[index1] == 329)
				design329 = design[index1].Weight;
			else if (designIds[index1] == 330)
				design330 = design[index1].Weight;
			else if (designIds[index1] == 331)
				design331 = design[index1].Weight;
			else if (designIds[index1] == 332)
				design332 = design[index1].Weight;
			else if (designIds[index1] == 333)
				design333 = design[index1].Weight;
			else if (designIds[index1] == 334)
				design334 = design[index1].Weight;
			else if (designIds[index1] == 295)
				design295 = design[index1].Weight;
			else if (designIds[index1] == 313)
				design313 = design[index1].Weight;
			else if (designIds[index1] == 314)
				design314 = design[index1].Weight;
			else if (designIds[index1] == 312)
				design312 = design[index1].Weight;
			++index1;
		}
		double baseRate = 2.7699999809265137;
		// factor82 = 2.28 × e^(−0.015 × (design295 − operating219)). Equal values give 2.28, and
		// an operating219 20 below design295 gives about 1.69.
		double factor82 = 2.2799999713897705 * Math.Exp(-0.014999999664723873 * (design295 - operating219));
		double rate142 = design312;
		// Levels 675 and 677 use the two ratios with different exponents and multipliers of 1.1
		// and 2.5. Level 676 adds factor105 = 4 × operating235² and a multiplier of 3.6. With both
		// ratios at 1 under 675, rate143 = 1.1 × 1 × 3.5 = 3.85. Other levels leave rate143 and
		// its factors at 0.
		if (operatingLevel232 == 675)
		{
			factor103 = Math.Pow(operating233 / design313, 0.75);
			factor104 = 3.5 * Math.Pow(operating234 / design314, 1.14);
			factor105 = 1.0;
			rate143 = 1.100000023841858 * factor103 * factor104;
		}
		else if (operatingLevel232 == 676)
		{
			factor103 = Math.Pow(operating233 / design313, 0.75);
			factor104 = 3.5 * Math.Pow(operating234 / design314, 1.14);
			factor105 = 4.0 * Math.Pow(operating235, 2.0);
			rate143 = 3.5999999046325684 * factor103 * factor104 * factor105;
		}
		else if (operatingLevel232 == 677)
		{
			factor103 = Math.Pow(operating233 / design313, 1.33);
			factor104 = 4.199999809265137 * Math.Pow(operating234 / design314, 1.3);
			factor105 = 1.0;
			rate143 = 2.5 * factor103 * factor104;
		}
		// All three rates are scaled here, so the 142, 143 and 75 slots already include
		// operating231.
		baseRate *= operating231;
		rate142 *= operating231;
		rate143 *= operating231;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 82)
				factors[index2] = factor82;
			if (factorIds[index2] == 103)
				factors[index2] = factor103;
			if (factorIds[index2] == 104)
				factors[index2] = factor104;
			if (factorIds[index2] == 105)
				factors[index2] = factor105;
			if (factorIds[index2] == 142)
				factors[index2] = ScaleFactor * rate142;
			if (factorIds[index2] == 143)
				factors[index2] = ScaleFactor * rate143;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		// For example, baseRate 2.77, factor82 1, rate142 0.5 and rate143 3.85 with quantity 1 and
		// ScaleFactor 1 give 7.12.
		failureRate = quantity * ScaleFactor * (baseRate * factor82 + rate142 + rate143);
		return SuccessCode;
	}

	/// <summary>
	/// The base rate is a power of misalignment over a power of geometry, times operating241 × 60.
	/// It uses the same factors 113, 116, 117 and 118 as formula 101, but not 114 and 115.
	/// </summary>
	private static int CalculateFormula102(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 243)
				operating243 = operating[index].Weight;
			else if (operatingIds[index] == 245)
				operating245 = operating[index].Weight;
			else if (operatingIds[index] == 241)
				operating241 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 219)
				operating219 = operating[index].Weight;
			else if (operatingIds[index] == 244)
				operating244 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 324)
				design324 = design[index1].Weight;
			else if (designIds[index1] == 325)
				design325 = design[index1].Weight;
			else if (designIds[index1] == 326)
				design326 = design[index1].Weight;
			else if (designIds[index1] == 321)
				design321 = design[index1].Weight;
			else if (designIds[index1] == 327)
				design327 = design[index1].Weight;
			else if (designIds[index1] == 295)
				design295 = design[index1].Weight;
			++index1;
		}
		// operating243 is converted in place from degrees to radians, so 90 becomes about 1.5708.
		// Formula 101 also reads this field, and a later call without a fresh id 243 converts the
		// stored value again.
		operating243 = operating243 * 2.0 * 3.141590118408203 / 360.0;
		// geometry = (design324 × design326 × design325 / operating245)^4.56, so doubling the
		// ratio divides the base rate by about 23.6.
		double geometry = design324 * design326 * design325 / operating245;
		geometry = Math.Pow(geometry, 4.56);
		double misalignment = Math.Pow(operating243, 2.36);
		// 5.93 × angle^2.36 / geometry, then multiplied by operating241 × 60 on the next line.
		double baseRate = 5.929999828338623 * misalignment / geometry;
		baseRate = baseRate * operating241 * 60.0;
		double factor113 = 1.0 + Math.Pow(operating241 / design321, 0.7);
		double factor116 = Math.Pow(design327 / operating218, 0.54);
		// Applies the same 459.67 shift as formula 101, written into the shared fields.
		operating219 += 459.67;
		design295 += 459.67;
		double factor117 = Math.Pow(operating219 / design295, 3.0);
		double factor118 = operating244;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 113)
				factors[index2] = factor113;
			if (factorIds[index2] == 116)
				factors[index2] = factor116;
			if (factorIds[index2] == 117)
				factors[index2] = factor117;
			if (factorIds[index2] == 118)
				factors[index2] = factor118;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor113 * factor116 * factor117 * factor118;
		return SuccessCode;
	}

	/// <summary>
	/// Product formula counted by springQuantity, with a fixed base of about 1.9 and nine factors.
	/// Most are powers of a value against a reference (28.5, 0.025, 1.2, 190, 0.055, 5), so each is
	/// 1 at its reference.
	/// </summary>
	private static int CalculateFormula93(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 290)
				operating290 = operating[index1].Weight;
			else if (operatingIds[index1] == 228)
				operating228 = operating[index1].Weight;
			else if (operatingIds[index1] == 229)
				operating229 = operating[index1].Weight;
			else if (operatingIds[index1] == 230)
				operating230 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				springQuantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 304)
				design304 = design[index2].Weight;
			else if (designIds[index2] == 306)
				design306 = design[index2].Weight;
			else if (designIds[index2] == 308)
				design308 = design[index2].Weight;
			else if (designIds[index2] == 303)
				design303 = design[index2].Weight;
			else if (designIds[index2] == 305)
				designLevel305 = design[index2].Level;
			++index2;
		}
		double baseRate = 1.899999976158142;
		double factor95 = Math.Pow(design304 / 28.5, 3.0);
		double factor97 = Math.Pow(design306 / 0.02500000037252903, 3.0);
		double factor96 = Math.Pow(1.2000000476837158 / design308, 6.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		double factor98 = Math.Pow(operating290 / 0.054999999701976776, 3.0);
		// factor99 = (5/designLevel305)², so level 5 gives 1 and 10 gives 0.25.
		double factor99 = Math.Pow(5.0 / designLevel305, 2.0);
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		double factor93 = operating229;
		double factor94 = operating230;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 95)
				factors[index3] = factor95;
			if (factorIds[index3] == 97)
				factors[index3] = factor97;
			if (factorIds[index3] == 96)
				factors[index3] = factor96;
			if (factorIds[index3] == 89)
				factors[index3] = factor89;
			if (factorIds[index3] == 98)
				factors[index3] = factor98;
			if (factorIds[index3] == 92)
				factors[index3] = factor92;
			if (factorIds[index3] == 99)
				factors[index3] = factor99;
			if (factorIds[index3] == 93)
				factors[index3] = factor93;
			if (factorIds[index3] == 94)
				factors[index3] = factor94;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		// At every reference value, with operating228 at most 300, this reduces to springQuantity
		// × ScaleFactor × 1.9 × operating229 × operating230.
		failureRate = springQuantity * ScaleFactor * baseRate * factor95 * factor97 * factor96 * factor89 * factor98 * factor99 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Same shape as formula 90, with a base of about 14.3, factor95 in place of factor85, factor90
	/// referenced to 61.2, and no factor91. It counts with quantity, not springQuantity.
	/// </summary>
	private static int CalculateFormula91(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 287)
				operating287 = operating[index1].Weight;
			else if (operatingIds[index1] == 228)
				operating228 = operating[index1].Weight;
			else if (operatingIds[index1] == 229)
				operating229 = operating[index1].Weight;
			else if (operatingIds[index1] == 230)
				operating230 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 304)
				design304 = design[index2].Weight;
			else if (designIds[index2] == 300)
				design300 = design[index2].Weight;
			else if (designIds[index2] == 301)
				design301 = design[index2].Weight;
			else if (designIds[index2] == 302)
				designLevel302 = design[index2].Level;
			else if (designIds[index2] == 303)
				design303 = design[index2].Weight;
			++index2;
		}
		double baseRate = 14.300000190734863;
		double factor95 = Math.Pow(design304 / 28.5, 3.0);
		double factor86 = Math.Pow(design300 / 0.08500000089406967, 3.0);
		double factor87 = Math.Pow(0.5799999833106995 / design301, 6.0);
		double factor88 = Math.Pow(14.0 / designLevel302, 3.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		// factor90 = (operating287/61.2)³, so 122.4 gives 8.
		double factor90 = Math.Pow(operating287 / 61.20000076293945, 3.0);
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		double factor93 = operating229;
		double factor94 = operating230;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 95)
				factors[index3] = factor95;
			if (factorIds[index3] == 86)
				factors[index3] = factor86;
			if (factorIds[index3] == 87)
				factors[index3] = factor87;
			if (factorIds[index3] == 88)
				factors[index3] = factor88;
			if (factorIds[index3] == 89)
				factors[index3] = factor89;
			if (factorIds[index3] == 90)
				factors[index3] = factor90;
			if (factorIds[index3] == 92)
				factors[index3] = factor92;
			if (factorIds[index3] == 93)
				factors[index3] = factor93;
			if (factorIds[index3] == 94)
				factors[index3] = factor94;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor95 * factor86 * factor87 * factor88 * factor89 * factor90 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Like formula 93, with a base of about 4.4, operating291 in place of operating290, factor102
	/// from design310, and no factor99.
	/// </summary>
	private static int CalculateFormula96(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 291)
				operating291 = operating[index1].Weight;
			else if (operatingIds[index1] == 228)
				operating228 = operating[index1].Weight;
			else if (operatingIds[index1] == 229)
				operating229 = operating[index1].Weight;
			else if (operatingIds[index1] == 230)
				operating230 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				springQuantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 304)
				design304 = design[index2].Weight;
			else if (designIds[index2] == 306)
				design306 = design[index2].Weight;
			else if (designIds[index2] == 310)
				design310 = design[index2].Weight;
			else if (designIds[index2] == 303)
				design303 = design[index2].Weight;
			++index2;
		}
		double baseRate = 4.400000095367432;
		double factor95 = Math.Pow(design304 / 28.5, 3.0);
		double factor97 = Math.Pow(design306 / 0.02500000037252903, 3.0);
		// factor102 = (1.2/design310)^6, so 0.6 gives 64.
		double factor102 = Math.Pow(1.2000000476837158 / design310, 6.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		double factor98 = Math.Pow(operating291 / 0.054999999701976776, 3.0);
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		double factor93 = operating229;
		double factor94 = operating230;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 95)
				factors[index3] = factor95;
			if (factorIds[index3] == 97)
				factors[index3] = factor97;
			if (factorIds[index3] == 102)
				factors[index3] = factor102;
			if (factorIds[index3] == 89)
				factors[index3] = factor89;
			if (factorIds[index3] == 98)
				factors[index3] = factor98;
			if (factorIds[index3] == 92)
				factors[index3] = factor92;
			if (factorIds[index3] == 93)
				factors[index3] = factor93;
			if (factorIds[index3] == 94)
				factors[index3] = factor94;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = springQuantity * ScaleFactor * baseRate * factor95 * factor97 * factor102 * factor89 * factor98 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Like formula 92 with a base of about 2.6, plus a shape factor100 from the ratio
	/// design308/design309. ValidateFormula94 rejects input where that ratio does not exceed 1 for
	/// positive diameters.
	/// </summary>
	private static int CalculateFormula94(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 290)
				operating290 = operating[index1].Weight;
			else if (operatingIds[index1] == 228)
				operating228 = operating[index1].Weight;
			else if (operatingIds[index1] == 229)
				operating229 = operating[index1].Weight;
			else if (operatingIds[index1] == 230)
				operating230 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				springQuantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 304)
				design304 = design[index2].Weight;
			else if (designIds[index2] == 306)
				design306 = design[index2].Weight;
			else if (designIds[index2] == 309)
				design309 = design[index2].Weight;
			else if (designIds[index2] == 308)
				design308 = design[index2].Weight;
			else if (designIds[index2] == 303)
				design303 = design[index2].Weight;
			++index2;
		}
		double baseRate = 2.5999999046325684;
		double factor95 = Math.Pow(design304 / 28.5, 3.0);
		double factor97 = Math.Pow(design306 / 0.02500000037252903, 3.0);
		double factor101 = Math.Pow(1.2000000476837158 / design308, 6.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		double factor98 = Math.Pow(operating290 / 0.054999999701976776, 3.0);
		// With a ratio of 2, the terms are (6/(3.14159 × ln 2))³ ≈ 20.92, (2 − 1)/ln 2 − 1 ≈
		// 0.443, 0.5 and 1/4, so factor100 ≈ 1.158. A ratio of exactly 1 makes ln equal 0, and the
		// terms become non-finite.
		double diameterRatio = design308 / design309;
		double shapeTerm1 = Math.Pow(6.0 / (3.141590118408203 * Math.Log(diameterRatio)), 3.0);
		double shapeTerm2 = (diameterRatio - 1.0) / Math.Log(diameterRatio) - 1.0;
		double shapeTerm3 = (diameterRatio - 1.0) / 2.0;
		double shapeTerm4 = Math.Pow(diameterRatio - 1.0, 2.0) / Math.Pow(diameterRatio, 2.0);
		double factor100 = shapeTerm1 * shapeTerm2 * shapeTerm3 * shapeTerm4;
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		double factor93 = operating229;
		double factor94 = operating230;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 95)
				factors[index3] = factor95;
			if (factorIds[index3] == 97)
				factors[index3] = factor97;
			if (factorIds[index3] == 101)
				factors[index3] = factor101;
			if (factorIds[index3] == 89)
				factors[index3] = factor89;
			if (factorIds[index3] == 98)
				factors[index3] = factor98;
			if (factorIds[index3] == 100)
				factors[index3] = factor100;
			if (factorIds[index3] == 92)
				factors[index3] = factor92;
			if (factorIds[index3] == 93)
				factors[index3] = factor93;
			if (factorIds[index3] == 94)
				factors[index3] = factor94;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = springQuantity * ScaleFactor * baseRate * factor95 * factor97 * factor101 * factor89 * factor98 * factor100 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Loads formula 94's readings and fails when design309 is not less than design308, as stored
	/// after the scan.
	/// </summary>
	private static int ValidateFormula94(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, ref string message)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 290)
				operating290 = operating[index].Weight;
			else if (operatingIds[index] == 228)
				operating228 = operating[index].Weight;
			else if (operatingIds[index] == 229)
				operating229 = operating[index].Weight;
			else if (operatingIds[index] == 230)
				operating230 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				springQuantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 304)
				design304 = design[index1].Weight;
			else if (designIds[index1] == 306)
				design306 = design[index1].Weight;
			else if (designIds[index1] == 309)
				design309 = design[index1].Weight;
			else if (designIds[index1] == 308)
				design308 = design[index1].Weight;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			++index1;
		}

		if (design309 >= design308)
		{
			message = " inner diameter should be less than outer diameter ";
			return 0;
		}

		return 1;
	}

	/// <summary>
	/// Product formula counted by springQuantity, with a base of about 1.1 and the factors 95, 97,
	/// 96, 89, 98, 92, 93 and 94. Formula 93 uses the same factors plus factor99 and a higher base.
	/// </summary>
	private static int CalculateFormula92(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 290)
				operating290 = operating[index].Weight;
			else if (operatingIds[index] == 228)
				operating228 = operating[index].Weight;
			else if (operatingIds[index] == 229)
				operating229 = operating[index].Weight;
			else if (operatingIds[index] == 230)
				operating230 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				springQuantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 304)
				design304 = design[index1].Weight;
			else if (designIds[index1] == 306)
				design306 = design[index1].Weight;
			else if (designIds[index1] == 308)
				design308 = design[index1].Weight;
			else if (designIds[index1] == 303)
				design303 = design[index1].Weight;
			++index1;
		}
		double baseRate = 1.100000023841858;
		double factor95 = Math.Pow(design304 / 28.5, 3.0);
		double factor97 = Math.Pow(design306 / 0.02500000037252903, 3.0);
		double factor96 = Math.Pow(1.2000000476837158 / design308, 6.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		// factor98 = (operating290/0.055)³, so 0.11 gives 8.
		double factor98 = Math.Pow(operating290 / 0.054999999701976776, 3.0);
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		double factor93 = operating229;
		double factor94 = operating230;
		int index2 = 0;
		while (index2 < factorCount)
		{
			if (factorIds[index2] == 95)
				factors[index2] = factor95;
			if (factorIds[index2] == 97)
				factors[index2] = factor97;
			if (factorIds[index2] == 96)
				factors[index2] = factor96;
			if (factorIds[index2] == 89)
				factors[index2] = factor89;
			if (factorIds[index2] == 98)
				factors[index2] = factor98;
			if (factorIds[index2] == 92)
				factors[index2] = factor92;
			if (factorIds[index2] == 93)
				factors[index2] = factor93;
			if (factorIds[index2] == 94)
				factors[index2] = factor94;
			if (factorIds[index2] == 75)
				factors[index2] = ScaleFactor * baseRate;
			++index2;
		}
		failureRate = springQuantity * ScaleFactor * baseRate * factor95 * factor97 * factor96 * factor89 * factor98 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Same base and factors as formula 92, except that operating291 feeds factor98. design310
	/// feeds the sixth-power factor, which is reported under id 101 instead of 96.
	/// </summary>
	private static int CalculateFormula95(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 291)
				operating291 = operating[index1].Weight;
			else if (operatingIds[index1] == 228)
				operating228 = operating[index1].Weight;
			else if (operatingIds[index1] == 229)
				operating229 = operating[index1].Weight;
			else if (operatingIds[index1] == 230)
				operating230 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				springQuantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 304)
				design304 = design[index2].Weight;
			else if (designIds[index2] == 306)
				design306 = design[index2].Weight;
			else if (designIds[index2] == 310)
				design310 = design[index2].Weight;
			else if (designIds[index2] == 303)
				design303 = design[index2].Weight;
			++index2;
		}
		double baseRate = 1.100000023841858;
		double factor95 = Math.Pow(design304 / 28.5, 3.0);
		double factor97 = Math.Pow(design306 / 0.02500000037252903, 3.0);
		double factor101 = Math.Pow(1.2000000476837158 / design310, 6.0);
		double factor89 = Math.Pow(190.0 / design303, 3.0);
		double factor98 = Math.Pow(operating291 / 0.054999999701976776, 3.0);
		double factor92 = operating228 <= 300.0 ? 1.0 : Math.Pow(operating228 / 300.0, 6.0);
		double factor93 = operating229;
		double factor94 = operating230;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 95)
				factors[index3] = factor95;
			if (factorIds[index3] == 97)
				factors[index3] = factor97;
			if (factorIds[index3] == 101)
				factors[index3] = factor101;
			if (factorIds[index3] == 89)
				factors[index3] = factor89;
			if (factorIds[index3] == 98)
				factors[index3] = factor98;
			if (factorIds[index3] == 92)
				factors[index3] = factor92;
			if (factorIds[index3] == 93)
				factors[index3] = factor93;
			if (factorIds[index3] == 94)
				factors[index3] = factor94;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = springQuantity * ScaleFactor * baseRate * factor95 * factor97 * factor101 * factor89 * factor98 * factor92 * factor93 * factor94;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed base of 1.25 times operating231, with eight factors. factor76 here has no 1500
	/// threshold, unlike formula 88.
	/// </summary>
	private static int CalculateFormula99(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 214)
				operating214 = operating[index1].Weight;
			else if (operatingIds[index1] == 215)
				operating215 = operating[index1].Weight;
			else if (operatingIds[index1] == 218)
				operating218 = operating[index1].Weight;
			else if (operatingIds[index1] == 220)
				operating220 = operating[index1].Weight;
			else if (operatingIds[index1] == 221)
				operating221 = operating[index1].Weight;
			else if (operatingIds[index1] == 238)
				operating238 = operating[index1].Weight;
			else if (operatingIds[index1] == 237)
				operating237 = operating[index1].Weight;
			else if (operatingIds[index1] == 231)
				operating231 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 296)
				design296 = design[index2].Weight;
			else if (designIds[index2] == 224)
				design224 = design[index2].Weight;
			else if (designIds[index2] == 316)
				design316 = design[index2].Weight;
			++index2;
		}
		double baseRate = 1.25;
		double factor76 = Math.Pow(operating214 / 3000.0, 2.0);
		double factor77 = operating215 > 0.029999999329447746 ? 0.054999999701976776 / operating215 : 4.099999904632568 - 79.0 * operating215;
		double factor81 = 2E-08 / operating218;
		double factor83 = Math.Pow(operating220 / 10.0, 3.0) * operating221 * design296;
		// factor109 is about 0.42 below 500 and operating238²/600,000 from 500 up, so 1000 gives
		// about 1.67 and 500 about 0.417.
		double factor109 = operating238 < 500.0 ? 0.41999998688697815 : Math.Pow(operating238, 2.0) / 600000.0;
		// factor144 = 0.615 × design224, and factor110 is design316 as given.
		double factor144 = 0.6150000095367432 * design224;
		double factor110 = design316;
		// factor108 = 1 + (operating237/design296)², so equal values give 2 and 0 gives 1.
		double factor108 = 1.0 + Math.Pow(operating237 / design296, 2.0);
		baseRate *= operating231;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 76)
				factors[index3] = factor76;
			if (factorIds[index3] == 77)
				factors[index3] = factor77;
			if (factorIds[index3] == 81)
				factors[index3] = factor81;
			if (factorIds[index3] == 83)
				factors[index3] = factor83;
			if (factorIds[index3] == 109)
				factors[index3] = factor109;
			if (factorIds[index3] == 144)
				factors[index3] = factor144;
			if (factorIds[index3] == 110)
				factors[index3] = factor110;
			if (factorIds[index3] == 108)
				factors[index3] = factor108;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor76 * factor77 * factor81 * factor83 * factor109 * factor144 * factor110 * factor108;
		return SuccessCode;
	}

	/// <summary>
	/// Fixed base of about 1.4 times operating231, with nine factors, sharing 76, 77, 81, 83 and
	/// 108 with formula 99. factor80 here has no 15 threshold, unlike formulas 88 and 89.
	/// </summary>
	private static int CalculateFormula98(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index1 = 0;
		while (index1 < operatingCount)
		{
			if (operatingIds[index1] == 214)
				operating214 = operating[index1].Weight;
			else if (operatingIds[index1] == 215)
				operating215 = operating[index1].Weight;
			else if (operatingIds[index1] == 217)
				operating217 = operating[index1].Weight;
			else if (operatingIds[index1] == 218)
				operating218 = operating[index1].Weight;
			else if (operatingIds[index1] == 220)
				operating220 = operating[index1].Weight;
			else if (operatingIds[index1] == 221)
				operating221 = operating[index1].Weight;
			else if (operatingIds[index1] == 236)
				operating236 = operating[index1].Weight;
			else if (operatingIds[index1] == 237)
				operating237 = operating[index1].Weight;
			else if (operatingIds[index1] == 231)
				operating231 = operating[index1].Weight;
			else if (operatingIds[index1] == 0)
				quantity = operating[index1].Level;
			++index1;
		}
		int index2 = 0;
		while (index2 < designCount)
		{
			if (designIds[index2] == 296)
				design296 = design[index2].Weight;
			else if (designIds[index2] == 225)
				design225 = design[index2].Weight;
			else if (designIds[index2] == 315)
				design315 = design[index2].Weight;
			++index2;
		}
		double baseRate = 1.399999976158142;
		double factor76 = Math.Pow(operating214 / 3000.0, 2.0);
		double factor77 = operating215 > 0.029999999329447746 ? 0.054999999701976776 / operating215 : 4.099999904632568 - 79.0 * operating215;
		double factor80 = Math.Pow(operating217, 1.65) / 353.0;
		double factor81 = 2E-08 / operating218;
		double factor83 = Math.Pow(operating220 / 10.0, 3.0) * operating221 * design296;
		// factor100 = operating236^−1.5, so 4 gives 0.125 and 1 gives 1.
		double factor100 = 1.0 / Math.Pow(operating236, 1.5);
		// Same form as factor78 in formula 88, applied to design225.
		double factor106 = 1.100000023841858 * design225 + 0.3199999928474426;
		// Up to 0.34, factor107 is a cubic in design315, so 0.2 gives 3.55 − 4.904 + 2.920 − 0.686
		// ≈ 0.880. Above 0.34 it is 0.25.
		double factor107 = design315 <= 0.34 ? 3.549999952316284 - 24.52 * design315 + 72.98999786376953 * Math.Pow(design315, 2.0) - 85.75 * Math.Pow(design315, 3.0) : 0.25;
		double factor108 = 1.0 + Math.Pow(operating237 / design296, 2.0);
		baseRate *= operating231;
		int index3 = 0;
		while (index3 < factorCount)
		{
			if (factorIds[index3] == 76)
				factors[index3] = factor76;
			if (factorIds[index3] == 77)
				factors[index3] = factor77;
			if (factorIds[index3] == 80)
				factors[index3] = factor80;
			if (factorIds[index3] == 81)
				factors[index3] = factor81;
			if (factorIds[index3] == 83)
				factors[index3] = factor83;
			if (factorIds[index3] == 100)
				factors[index3] = factor100;
			if (factorIds[index3] == 106)
				factors[index3] = factor106;
			if (factorIds[index3] == 107)
				factors[index3] = factor107;
			if (factorIds[index3] == 108)
				factors[index3] = factor108;
			if (factorIds[index3] == 75)
				factors[index3] = ScaleFactor * baseRate;
			++index3;
		}
		failureRate = quantity * ScaleFactor * baseRate * factor76 * factor77 * factor80 * factor81 * factor83 * factor100 * factor106 * factor107 * factor108;
		return SuccessCode;
	}

	/// <summary>
	/// Loads formula 98's readings and fails when design315 is about 0.39 or more. Values between
	/// 0.34 and that limit pass and give factor107 = 0.25.
	/// </summary>
	private static int ValidateFormula98(int componentId, int formulaCode, int designCount, int[] designIds, Reading[] design, int operatingCount, int[] operatingIds, Reading[] operating, ref string message)
	{
		int index = 0;
		while (index < operatingCount)
		{
			if (operatingIds[index] == 214)
				operating214 = operating[index].Weight;
			else if (operatingIds[index] == 215)
				operating215 = operating[index].Weight;
			else if (operatingIds[index] == 217)
				operating217 = operating[index].Weight;
			else if (operatingIds[index] == 218)
				operating218 = operating[index].Weight;
			else if (operatingIds[index] == 220)
				operating220 = operating[index].Weight;
			else if (operatingIds[index] == 221)
				operating221 = operating[index].Weight;
			else if (operatingIds[index] == 236)
				operating236 = operating[index].Weight;
			else if (operatingIds[index] == 237)
				operating237 = operating[index].Weight;
			else if (operatingIds[index] == 231)
				operating231 = operating[index].Weight;
			else if (operatingIds[index] == 0)
				quantity = operating[index].Level;
			++index;
		}
		int index1 = 0;
		while (index1 < designCount)
		{
			if (designIds[index1] == 296)
				design296 = design[index1].Weight;
			else if (designIds[index1] == 225)
				design225 = design[index1].Weight;
			else if (designIds[index1] == 315)
				design315 = design[index1].Weight;
			++index1;
		}

		if (design315 >= 0.38999998569488525)
		{
			message = " seat land width should <= 0.390 ";
			return 0;
		}

		return 1;
	}
}
