using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The prediction catalogue and dispatcher. Component kinds, parameters and value codes are
/// numbered in one code space per list: a component kind is the part-type code the calculators
/// take, a parameter id is the code of an input, and a value code indexes the label lists.
/// Each component type (a ScenarioData) names its catalogue in MinIndex and lists its parameter
/// ids in Indices; a block keeps one Reading per listed parameter, in the same order.
/// </summary>
internal partial class CodeRegistry
{
	public enum CatalogKind
	{
		const_0 = 0, Telcordia = 0, NotSet = 0,
		const_1 = 1, Mil217 = 1, Value1 = 1,
		const_2 = 2, Nswc = 2,
		const_3 = 3, Rdf2000 = 3, IecTr62380 = 3,
		const_4 = 4, Gjb299B = 4, GjbVariantA = 4,
		const_5 = 5, Plus217 = 5, Prediction217Plus = 5,
		const_6 = 6, Gjb299C = 6, GjbVariantB = 6,
		const_7 = 7, Gjb299D = 7, GjbVariantC = 7,
		Sn29500 = 8,
		Fides = 9
	}

	public enum ComponentKind
	{
		const_2 = 2,
		const_3 = 3,
		const_4 = 4,
		const_6 = 6,
		const_7 = 7,
		const_8 = 8,
		const_9 = 9,
		const_10 = 10,
		const_11 = 11,
		const_12 = 12,
		const_13 = 13,
		const_14 = 14,
		const_15 = 15,
		const_16 = 16,
		const_17 = 17,
		const_18 = 18,
		const_19 = 19,
		const_20 = 20,
		const_21 = 21,
		const_22 = 22,
		const_23 = 23,
		const_24 = 24,
		const_25 = 25,
		const_26 = 26,
		const_27 = 27,
		const_28 = 28,
		const_29 = 29,
		const_30 = 30,
		const_31 = 31,
		const_32 = 32,
		const_33 = 33,
		const_34 = 34,
		const_35 = 35,
		const_36 = 36,
		const_37 = 37,
		const_38 = 38,
		const_39 = 39,
		const_40 = 40,
		const_41 = 41,
		const_42 = 42,
		const_43 = 43,
		const_44 = 44,
		const_45 = 45,
		const_46 = 46,
		const_47 = 47,
		const_48 = 48,
		const_49 = 49,
		const_50 = 50,
		const_51 = 51,
		const_52 = 52,
		const_53 = 53,
		const_54 = 54,
		const_55 = 55,
		const_56 = 56,
		const_57 = 57,
		const_58 = 58,
		const_60 = 60,
		const_61 = 61,
		const_62 = 62,
		const_63 = 63,
		const_64 = 64,
		const_65 = 65,
		const_66 = 66,
		const_67 = 67,
		const_68 = 68,
		const_69 = 69,
		const_70 = 70,
		const_71 = 71,
		const_72 = 72,
		const_73 = 73,
		const_74 = 74,
		const_75 = 75,
		const_76 = 76,
		const_77 = 77,
		const_78 = 78,
		const_79 = 79,
		const_80 = 80,
		const_81 = 81,
		const_82 = 82,
		const_84 = 84,
		const_85 = 85,
		const_86 = 86,
		const_87 = 87,
		const_89 = 89,
		const_90 = 90,
		const_91 = 91,
		const_92 = 92,
		const_93 = 93,
		const_94 = 94,
		const_95 = 95,
		const_96 = 96,
		const_97 = 97,
		const_98 = 98,
		const_99 = 99,
		const_100 = 100,
		const_101 = 101,
		const_102 = 102,
		const_103 = 103,
		const_104 = 104,
		const_105 = 105,
		const_106 = 106,
		const_107 = 107,
		const_108 = 108,
		const_109 = 109,
		const_110 = 110,
		const_111 = 111,
		const_112 = 112,
		const_113 = 113,
		const_114 = 114,
		const_115 = 115,
		const_116 = 116,
		const_118 = 118,
		const_119 = 119,
		const_120 = 120,
		const_121 = 121,
		const_122 = 122,
		const_123 = 123,
		const_124 = 124,
		const_125 = 125,
		const_126 = 126,
		const_127 = 127,
		const_128 = 128,
		const_129 = 129,
		const_130 = 130,
		const_131 = 131,
		const_132 = 132,
		const_133 = 133,
		const_134 = 134,
		const_135 = 135,
		const_136 = 136,
		const_137 = 137,
		const_138 = 138,
		const_139 = 139,
		const_140 = 140,
		const_141 = 141,
		const_142 = 142,
		const_143 = 143,
		const_144 = 144,
		const_145 = 145,
		const_146 = 146,
		const_147 = 147,
		const_148 = 148,
		const_149 = 149,
		const_150 = 150,
		const_151 = 151,
		const_152 = 152,
		const_153 = 153,
		const_154 = 154,
		const_155 = 155,
		const_156 = 156,
		const_157 = 157,
		const_158 = 158,
		const_159 = 159,
		const_160 = 160,
		const_161 = 161,
		const_162 = 162,
		const_163 = 163,
		const_165 = 165,
		const_166 = 166,
		const_167 = 167,
		const_168 = 168,
		const_169 = 169,
		const_170 = 170,
		const_171 = 171,
		const_172 = 172,
		const_173 = 173,
		const_174 = 174,
		const_175 = 175,
		const_176 = 176,
		const_177 = 177,
		const_178 = 178,
		const_179 = 179,
		const_180 = 180,
		const_181 = 181,
		const_182 = 182,
		const_183 = 183,
		const_184 = 184,
		const_185 = 185,
		const_186 = 186,
		const_187 = 187,
		const_188 = 188,
		const_189 = 189,
		const_190 = 190,
		const_191 = 191,
		const_192 = 192,
		const_193 = 193,
		const_194 = 194,
		const_195 = 195,
		const_196 = 196,
		const_197 = 197,
		const_198 = 198,
		const_199 = 199,
		const_200 = 200,
		const_201 = 201,
		const_202 = 202,
		const_203 = 203,
		const_205 = 205,
		const_206 = 206,
		const_207 = 207,
		const_208 = 208,
		const_209 = 209,
		const_210 = 210,
		const_211 = 211,
		const_212 = 212,
		const_213 = 213,
		const_214 = 214,
		const_215 = 215,
		const_216 = 216,
		const_217 = 217,
		const_219 = 219,
		const_220 = 220,
		const_221 = 221,
		const_222 = 222,
		const_223 = 223,
		const_224 = 224,
		const_225 = 225,
		const_226 = 226,
		const_227 = 227,
		const_228 = 228,
		const_229 = 229,
		const_230 = 230,
		const_231 = 231,
		const_232 = 232,
		const_233 = 233,
		const_234 = 234,
		const_235 = 235,
		const_236 = 236,
		const_237 = 237,
		const_238 = 238,
		const_239 = 239,
		const_240 = 240,
		const_241 = 241,
		const_242 = 242,
		const_243 = 243,
		const_244 = 244,
		const_245 = 245,
		const_246 = 246,
		const_247 = 247,
		const_248 = 248,
		const_249 = 249,
		const_250 = 250,
		const_251 = 251,
		const_252 = 252,
		const_253 = 253,
		const_254 = 254,
		const_255 = 255,
		const_256 = 256,
		const_257 = 257,
		const_258 = 258,
		const_259 = 259,
		const_260 = 260,
		const_261 = 261,
		const_262 = 262,
		const_264 = 264,
		const_265 = 265,
		const_266 = 266,
		const_267 = 267,
		const_268 = 268,
		const_269 = 269,
		const_270 = 270,
		const_271 = 271,
		const_272 = 272,
		const_273 = 273,
		const_274 = 274,
		const_275 = 275,
		const_276 = 276,
		const_277 = 277,
		const_278 = 278,
		const_279 = 279,
		const_280 = 280,
		const_281 = 281,
		const_282 = 282,
		const_283 = 283,
		const_284 = 284,
		const_286 = 286,
		const_287 = 287,
		const_288 = 288,
		const_289 = 289,
		const_290 = 290,
		const_291 = 291,
		const_292 = 292,
		const_293 = 293,
		const_294 = 294,
		const_295 = 295,
		const_296 = 296,
		const_297 = 297,
		const_298 = 298,
		const_299 = 299,
		const_300 = 300,
		const_301 = 301,
		const_302 = 302,
		const_303 = 303,
		const_304 = 304,
		const_305 = 305,
		const_306 = 306,
		const_307 = 307,
		const_308 = 308,
		const_309 = 309,
		const_310 = 310,
		const_311 = 311,
		const_312 = 312,
		const_313 = 313,
		const_314 = 314,
		const_315 = 315,
		const_316 = 316,
		const_317 = 317,
		const_318 = 318,
		const_319 = 319,
		const_320 = 320,
		const_321 = 321,
		const_322 = 322,
		const_323 = 323,
		const_324 = 324,
		const_325 = 325,
		const_326 = 326,
		const_327 = 327,
		const_328 = 328,
		const_329 = 329,
		const_330 = 330,
		const_331 = 331,
		const_332 = 332,
		const_333 = 333,
		const_334 = 334,
		const_335 = 335,
		Undefined = 0,
		Generic = 1,
		Connection = 59,
		TelcordiaDefault = 5,
		Mil217Default = 83,
		NswcDefault = 88,
		Rdf2000Default = 117,
		Gjb299BDefault = 164,
		Plus217Default = 204,
		Gjb299CDefault = 218,
		Gjb299DDefault = 263,
		Sn29500Default = 285,
		FidesDefault = 315
	}

	/// <summary>
	/// Value codes of the environment and phase lists (indexes of the label lists): the phase
	/// options store a Bellcore environment (11-15, 2263), a MIL-HDBK-217 one (230-243), a GJB one
	/// (1746-1764) and an operating mode (758-762).
	/// </summary>
	public enum DurationKind
	{
		Value11 = 11, GB = 11, BelEnvironment1 = 11,
		NS = 12, BelEnvironment3 = 12,
		NU = 13, BelEnvironment4 = 13,
		AIC = 14, BelEnvironment5 = 14,
		AIF = 15, BelEnvironment6 = 15,
		const_16 = 16,
		GM = 2263, BelEnvironment2 = 2263,
		Value230 = 230, Value231, Value232, Value233, Value234, Value235,
		Value236 = 236, Value237, Value238, Value239, Value240, Value241, Value242, Value243,
		const_392 = 392,
		const_758 = 758, Value758 = 758, Value759, Value760, Value761, Value762,
		Value1746 = 1746, Value1747, Value1748, Value1749, Value1750, Value1751, Value1752, Value1753, Value1754, Value1755,
		Value1756, Value1757, Value1758, Value1759, Value1760, Value1761, Value1762, Value1763, Value1764
	}

	public enum Mil217PlusVersion
	{
		Value0,
		Value1
	}

	public enum RecordTypeKind
	{
		Value0,
		Value1,
		Value2,
		Value3,
		Value4
	}

	public enum ParameterId
	{
		const_1 = 1,
		const_5 = 5,
		const_6 = 6,
		const_7 = 7,
		const_8 = 8,
		const_11 = 11,
		const_45 = 45,
		const_49 = 49,
		const_256 = 256,
		const_363 = 363,
		const_364 = 364,
		const_365 = 365,
		const_386 = 386,
		const_391 = 391,
		const_513 = 513,
		const_537 = 537,
		const_556 = 556,
		const_720 = 720,
		const_721 = 721,
		const_763 = 763,
		Quantity = 0,
		Multiplicity = 2000,
		Unavailability = 2001,
		RepairTime = 2002,
		RateValue1 = 2003, RateValue2, RateValue3, RateValue4, RateValue5, RateValue6, RateValue7, RateValue8, RateValue9, RateValue10,
		BaseFailureRate1 = 2013, BaseFailureRate2, BaseFailureRate3, BaseFailureRate4, BaseFailureRate5, BaseFailureRate6, BaseFailureRate7, BaseFailureRate8, BaseFailureRate9, BaseFailureRate10
	}

	private const int KindCount = 336;
	private const int ParameterCount = 2023;
	private const int ValueCodeCount = 3200;
	private const int CatalogCount = 10;
	private const int ResultCount = 20;
	private const double RateScale = 1.0e-6;

	/// <summary>Component types, indexed by ComponentKind.</summary>
	private static List<ScenarioData> componentTypes;
	/// <summary>Parameter definitions, indexed by ParameterId.</summary>
	public static ScenarioSummary[] Parameters;
	/// <summary>Labels of the value codes (environments, qualities, choices).</summary>
	private static LabelPair[] valueLabels;

	public static List<ScenarioData> Components { get { return componentTypes; } }
	public static List<ScenarioData> ComponentTypes { get { return componentTypes; } }
	public static List<ScenarioData> Categories { get { return componentTypes; } }
	public static ScenarioData[] Catalog { get { return componentTypes.ToArray(); } }
	public static ScenarioData[] KindData { get { return componentTypes.ToArray(); } }
	public static ScenarioData[] Templates { get { return componentTypes.ToArray(); } }
	public static ScenarioSummary[] Groups { get { return Parameters; } }
	public static LabelPair[] Codes { get { return valueLabels; } }
	public static LabelPair[] Options { get { return valueLabels; } }
	public static LabelPair[] Choices { get { return valueLabels; } }
	public static LabelPair[] Items { get { return valueLabels; } }

	private static readonly string[] catalogNames = new string[]
	{
		"Telcordia", "MIL-HDBK-217", "NSWC", "IEC TR 62380 (RDF 2000)", "GJB/Z 299B", "217Plus", "GJB/Z 299C", "GJB/Z 299D", "SN 29500", "FIDES"
	};

	/// <summary>First component kind of each catalogue; the kinds of a catalogue run up to the next start.</summary>
	private static readonly int[] catalogStarts = new int[] { 5, 29, 88, 117, 164, 203, 218, 262, 285, 315 };

	/// <summary>
	/// Builds the lists: one component type per kind, with its catalogue taken from the kind
	/// ranges the calculators serve, one parameter definition per parameter id and one label per
	/// value code. Every type takes the quantity parameter.
	/// </summary>
	public static void Initialize()
	{
		// Handbook rates are per million hours, Telcordia's in FITs (per 10^9 hours); every
		// calculator scales them to per hour.
		FailureRateCalculator.ScaleFactor = RateScale;
		RateCalculator.Scale = RateScale;
		ResultCalculator.BaseRate = PhysicalConstants.FitToPerHour;
		ComponentCalculator.Scale = RateScale;
		FormulaLibrary.ScaleFactor = RateScale;
		EmissionFactorCalculator.ScaleFactor = RateScale;
		ReliabilityCalculator.ScaleFactor = RateScale;
		EmissionCalculator.BaseScalingFactor = RateScale;
		RateCalculator.InitializeLookupTable();
		componentTypes = new List<ScenarioData>();
		for (int k = 0; k < KindCount; k++)
		{
			ScenarioData type = new ScenarioData();
			type.MinIndex = GetCatalogOfKind(k);
			type.MaxIndex = k < catalogStarts[0] ? 0 : 1;
			type.Name = k.ToString();
			type.Notes = type.Name;
			type.Indices.Add((int)ParameterId.Quantity);
			type.Baselines.Add(new Reading(1, 1.0));
			componentTypes.Add(type);
		}
		Parameters = new ScenarioSummary[ParameterCount];
		for (int i = 0; i < ParameterCount; i++)
		{
			Parameters[i] = new ScenarioSummary();
		}
		Parameters[(int)ParameterId.Quantity].Name = Translator.Translate("Quantity");
		Parameters[(int)ParameterId.Multiplicity].Name = Translator.Translate("Multiplicity");
		Parameters[(int)ParameterId.Unavailability].Name = Translator.Translate("Unavailability");
		Parameters[(int)ParameterId.RepairTime].Name = Translator.Translate("MTTR");
		Parameters[(int)ParameterId.RepairTime].CurrentStage = ScenarioSummary.Stage.Second;
		Parameters[(int)ParameterId.Unavailability].CurrentStage = ScenarioSummary.Stage.Second;
		valueLabels = new LabelPair[ValueCodeCount];
		for (int i = 0; i < ValueCodeCount; i++)
		{
			valueLabels[i] = new LabelPair();
		}
		LoadParameterLists();
	}

	private static int GetCatalogOfKind(int kind)
	{
		int catalog = 0;
		for (int i = 0; i < catalogStarts.Length; i++)
		{
			if (kind >= catalogStarts[i])
			{
				catalog = i;
			}
		}
		return catalog;
	}

	private static FaultTreeModel Project
	{
		get { return StartupManager.GetCurrentProject(); }
	}

	public static int GetCatalogCount()
	{
		return CatalogCount;
	}

	public static string GetCatalogName(CatalogKind kind)
	{
		int i = (int)kind;
		if (i < 0 || i >= catalogNames.Length)
		{
			return "";
		}
		return catalogNames[i];
	}

	public static int GetTelcordiaVersionCount()
	{
		return Enum.GetValues(typeof(RecordTypeKind)).Length;
	}

	public static object GetTelcordiaVersionName(RecordTypeKind kind)
	{
		if (kind == RecordTypeKind.Value0)
		{
			return Translator.Translate("Bellcore Issue 6");
		}
		return Translator.Translate("Telcordia Issue") + " " + ((int)kind).ToString();
	}

	public static int GetMil217PlusVersionCount()
	{
		return Enum.GetValues(typeof(Mil217PlusVersion)).Length;
	}

	public static object GetMil217PlusVersionName(Mil217PlusVersion version)
	{
		if (version == Mil217PlusVersion.Value0)
		{
			return "217Plus";
		}
		return "217Plus:2015";
	}

	/// <summary>The 217Plus revision of the current project (0 = first edition).</summary>
	public static int GetDataRevision()
	{
		FaultTreeModel project = Project;
		return project == null ? 0 : (int)project.Mil217PlusVersion;
	}

	/// <summary>The Telcordia issue of the current project.</summary>
	public static int GetTelcordiaIssue()
	{
		FaultTreeModel project = Project;
		return project == null ? 0 : (int)project.RecordTypeKind;
	}

	// ---- parameter access -------------------------------------------------------------------

	private static int IndexOfParameter(RbdBlock block, int parameterId)
	{
		if (block == null || componentTypes == null || (int)block.Kind < 0 || (int)block.Kind >= componentTypes.Count)
		{
			return -1;
		}
		List<int> indices = componentTypes[(int)block.Kind].Indices;
		for (int i = 0; i < indices.Count && i < block.Entries.Length; i++)
		{
			if (indices[i] == parameterId)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Reads a parameter of the block. IsSelected tells whether the block's type has it; Rank is
	/// its integer (choice) value and Score its real value.
	/// </summary>
	public static RankedEntry GetParameter(RbdBlock block, ParameterId parameterId)
	{
		RankedEntry entry = new RankedEntry();
		int i = IndexOfParameter(block, (int)parameterId);
		if (i != -1)
		{
			entry.IsSelected = true;
			entry.Rank = block.Entries[i].Level;
			entry.Score = block.Entries[i].Weight;
		}
		return entry;
	}

	public static RankedEntry FindParameter(RbdBlock block, ParameterId parameterId)
	{
		return GetParameter(block, parameterId);
	}

	public static RankedEntry FindEntry(RbdBlock block, ParameterId parameterId)
	{
		return GetParameter(block, parameterId);
	}

	/// <summary>
	/// Reads parameter parameterId of the block for component record (phase) index: the phase
	/// parameters of a type are laid out one after another, one per record.
	/// </summary>
	public static RankedEntry GetRecordParameter(RbdBlock block, int index, int parameterId)
	{
		return GetParameter(block, (ParameterId)(parameterId + index));
	}

	public static int GetIntegerValue(RbdBlock block, ParameterId parameterId)
	{
		return GetParameter(block, parameterId).Rank;
	}

	public static void SetParameter(RbdBlock block, ParameterId parameterId, double value)
	{
		int i = IndexOfParameter(block, (int)parameterId);
		if (i != -1)
		{
			block.Entries[i].Weight = value;
		}
	}

	public static void SetDoubleValue(RbdBlock block, ParameterId parameterId, double value)
	{
		SetParameter(block, parameterId, value);
	}

	public static void SetIntegerValue(RbdBlock block, ParameterId parameterId, int value)
	{
		int i = IndexOfParameter(block, (int)parameterId);
		if (i != -1)
		{
			block.Entries[i].Level = value;
		}
	}

	public static bool IsTemperatureParameter(ParameterId parameterId)
	{
		ScenarioSummary parameter = Parameters[(int)parameterId];
		return parameter.Name.IndexOf("Temperature", StringComparison.OrdinalIgnoreCase) >= 0;
	}

	// ---- component kinds --------------------------------------------------------------------

	/// <summary>A kind that belongs to no prediction standard (the kinds before the first catalogue).</summary>
	public static bool IsNonPdComponent(ComponentKind kind)
	{
		return (int)kind < catalogStarts[0];
	}

	public static bool MatchesKinds(ComponentKind kind)
	{
		return !IsNonPdComponent(kind);
	}

	/// <summary>
	/// Returns an empty string when a block of kind source may be dropped on one of kind
	/// destination, else the reason: the two belong to different catalogues.
	/// </summary>
	public static string CompareComponentKinds(ComponentKind destination, ComponentKind source)
	{
		if (IsNonPdComponent(destination) || IsNonPdComponent(source))
		{
			return "";
		}
		int a = componentTypes[(int)destination].MinIndex;
		int b = componentTypes[(int)source].MinIndex;
		if (a == b)
		{
			return "";
		}
		return Translator.Translate("The parts belong to different prediction standards") + ": " + GetCatalogName((CatalogKind)a) + ", " + GetCatalogName((CatalogKind)b);
	}

	public static int FindComponentKind(CatalogKind catalog, string text)
	{
		for (int i = 0; i < componentTypes.Count; i++)
		{
			if (componentTypes[i].MinIndex == (int)catalog && string.Compare(componentTypes[i].Notes, text, true) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>The first choice parameter of the kind's type (its sub-category), or -1.</summary>
	public static int FindSubCategoryParameter(ComponentKind kind)
	{
		List<int> indices = componentTypes[(int)kind].Indices;
		for (int i = 0; i < indices.Count; i++)
		{
			ScenarioSummary parameter = Parameters[indices[i]];
			if (parameter.CurrentStage == ScenarioSummary.Stage.Third && parameter.Selections.Count > 0)
			{
				return indices[i];
			}
		}
		return -1;
	}

	/// <summary>
	/// Which derating stresses the kind offers: FirstFlag any, then power, voltage and current,
	/// from the type's parameters holding the matching stress ratio (6, 7 and 8, the stresses the
	/// calculators read and the stress plot sets).
	/// </summary>
	public static FlagSet GetDeratingFlags(ComponentKind kind)
	{
		FlagSet flags = new FlagSet();
		ScenarioData type = componentTypes[(int)kind];
		flags.SecondFlag = type.Indices.Contains((int)ParameterId.const_6);
		flags.ThirdFlag = type.Indices.Contains((int)ParameterId.const_7);
		flags.FourthFlag = type.Indices.Contains((int)ParameterId.const_8);
		flags.FirstFlag = flags.SecondFlag || flags.ThirdFlag || flags.FourthFlag;
		return flags;
	}

	/// <summary>The first kind of the catalogue that offers derating, else its first kind: a new derating's category.</summary>
	public static ComponentKind FindDeratingKind(CatalogKind catalog)
	{
		for (int i = catalogStarts[(int)catalog]; i < componentTypes.Count && componentTypes[i].MinIndex == (int)catalog; i++)
		{
			if (GetDeratingFlags((ComponentKind)i).FirstFlag)
			{
				return (ComponentKind)i;
			}
		}
		return (ComponentKind)catalogStarts[(int)catalog];
	}

	/// <summary>Kinds whose repair time is shown even when it is zero: those with a repair-time parameter.</summary>
	public static bool HasRepairTimeParameter(ComponentKind kind)
	{
		return componentTypes[(int)kind].Indices.Contains((int)ParameterId.RepairTime);
	}

	/// <summary>The derating definitions of the project that apply to the block's kind.</summary>
	public static List<int> GetBlockDeratings(RbdBlock block)
	{
		List<int> result = new List<int>();
		FaultTreeModel project = Project;
		for (int i = 0; i < project.PdDeratingCount(); i++)
		{
			StressItem derating = project.GetPdDerating(i);
			if (derating.ComponentKind == block.Kind)
			{
				result.Add(i);
			}
		}
		return result;
	}

	/// <summary>The GJB environment of a phase as the code the GJB/Z 299B list uses.</summary>
	public static int ToGjb299BEnvironment(DurationKind environment)
	{
		return (int)environment;
	}

	public static int ToGjb299BEnvironment(int environment)
	{
		return environment;
	}

	/// <summary>Scales an operating failure rate by the duty cycle.</summary>
	public static double ApplyDutyCycle(int first, int second, ComponentKind kind, int third, double dutyCycle, double result)
	{
		return result * dutyCycle;
	}

	public static bool UsesCatalog(FaultTreeModel model, CatalogKind catalog)
	{
		for (int i = 0; i < model.PdBlockCount(); i++)
		{
			RbdBlock block = model.GetPdBlock(i);
			if (!IsNonPdComponent(block.Kind) && componentTypes[(int)block.Kind].MinIndex == (int)catalog)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>Blocks of source whose name is taken in target by a block of another kind.</summary>
	public static List<TextTriple> GetConflictingParts(FaultTreeModel source, FaultTreeModel target)
	{
		List<TextTriple> result = new List<TextTriple>();
		for (int i = 0; i < source.PdBlockCount(); i++)
		{
			RbdBlock a = source.GetPdBlock(i);
			for (int j = 0; j < target.PdBlockCount(); j++)
			{
				RbdBlock b = target.GetPdBlock(j);
				if (string.Compare(a.Name, b.Name, true) == 0 && a.Kind != b.Kind)
				{
					result.Add(new TextTriple(a.Name, componentTypes[(int)b.Kind].Notes, componentTypes[(int)a.Kind].Notes));
				}
			}
		}
		return result;
	}

	// ---- calculation ------------------------------------------------------------------------

	private static void GetInputs(RbdBlock block, out int[] codes, out Reading[] readings)
	{
		List<int> indices = componentTypes[(int)block.Kind].Indices;
		int n = Math.Min(indices.Count, block.Entries.Length);
		codes = new int[n];
		readings = new Reading[n];
		for (int i = 0; i < n; i++)
		{
			codes[i] = indices[i];
			readings[i] = block.Entries[i];
		}
	}

	/// <summary>
	/// Computes the failure rate of one part block with the calculator of its standard. The
	/// block's own parameters are both input lists (its quantity and operating values, and its
	/// design values); the calculators apply the quantity. The rate is kept in Minimum and the
	/// factors in Values.
	/// </summary>
	private static void CalculateBlock(FaultTreeModel project, RbdBlock block)
	{
		if (IsNonPdComponent(block.Kind))
		{
			return;
		}
		int kind = (int)block.Kind;
		int[] codes;
		Reading[] readings;
		GetInputs(block, out codes, out readings);
		List<int> offsets = componentTypes[kind].Offsets;
		int resultCount = Math.Min(offsets.Count, ResultCount);
		int[] resultCodes = offsets.GetRange(0, resultCount).ToArray();
		double[] results = new double[ResultCount];
		double rate = 0.0;
		double secondary = 0.0;
		PartInputs inputs = new PartInputs();
		int ok = 0;
		switch ((CatalogKind)componentTypes[kind].MinIndex)
		{
		case CatalogKind.Telcordia:
			ok = ResultCalculator.CalculateByCode(kind, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary);
			break;
		case CatalogKind.Mil217:
			ok = RateCalculator.DispatchWithRates(0, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary);
			break;
		case CatalogKind.Nswc:
			ok = FormulaLibrary.CalculateByCode(kind, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary);
			break;
		case CatalogKind.Gjb299B:
			ok = FailureRateCalculator.DispatchEvaluateWithState(0, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary, ref inputs);
			break;
		case CatalogKind.Plus217:
			ok = ComponentCalculator.ComputeByCategory(kind, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary);
			break;
		case CatalogKind.Gjb299C:
			ok = ReliabilityCalculator.DispatchCalculateWithDoubles(0, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary, ref inputs);
			break;
		case CatalogKind.Gjb299D:
			ok = EmissionFactorCalculator.DispatchPartStress(0, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary, ref inputs);
			break;
		case CatalogKind.Fides:
			ok = EmissionCalculator.CalculateByProcessCode(0, kind, codes.Length, codes, readings, codes.Length, codes, readings, resultCount, resultCodes, ref rate, results, ref secondary, block, inputs);
			break;
		}
		if (ok == 0)
		{
			return;
		}
		block.Minimum = rate;
		for (int i = 0; i < ResultCount && i < block.Values.Length; i++)
		{
			block.Values[i] = results[i];
		}
		CheckDerating(project, block);
	}

	/// <summary>
	/// The block's power, voltage and current stresses (Gain, Loss, Margin, as the derating plot
	/// reads them) are its stress ratios. A derating of its kind, and of its sub-category unless
	/// All, whose limit the stress exceeds marks the block (IsVisible) for the derating results.
	/// The limit follows the derating curve at the block's value of the temperature parameter:
	/// Factor up to ThresholdPercent, falling to Offset at MaxPercent and 0 beyond; with no
	/// temperature parameter it is Factor.
	/// </summary>
	private static void CheckDerating(FaultTreeModel project, RbdBlock block)
	{
		block.Gain = GetParameter(block, ParameterId.const_6).Score;
		block.Loss = GetParameter(block, ParameterId.const_7).Score;
		block.Margin = GetParameter(block, ParameterId.const_8).Score;
		block.IsVisible = false;
		int subCategory = FindSubCategoryParameter(block.Kind);
		for (int i = 0; i < project.PdDeratingCount(); i++)
		{
			StressItem derating = project.GetPdDerating(i);
			if (derating.ComponentKind != block.Kind || (derating.Index != -1 && GetIntegerValue(block, (ParameterId)subCategory) != derating.Index))
			{
				continue;
			}
			double stress = derating.Stress == StressItem.StressType.Power ? block.Gain : (derating.Stress == StressItem.StressType.Voltage ? block.Loss : block.Margin);
			double limit = derating.Factor;
			if (derating.ParentIndex != -1)
			{
				double temperature = GetParameter(block, (ParameterId)derating.ParentIndex).Score;
				if (temperature > derating.MaxPercent)
				{
					limit = 0.0;
				}
				else if (temperature > derating.ThresholdPercent)
				{
					limit = derating.Factor + (derating.Offset - derating.Factor) * (temperature - derating.ThresholdPercent) / (derating.MaxPercent - derating.ThresholdPercent);
				}
			}
			block.IsVisible |= stress > limit;
		}
	}

	/// <summary>
	/// Computes a part block; with phase calculation on (ReportColor) its rate is the mean of its
	/// rates in the phases in use (the first PdPhaseCount with a duration and not disabled),
	/// weighted by their durations, each computed with the phase's environments, temperature and
	/// operating mode set as the phase plot sets them. Its factors stay those of its own values.
	/// </summary>
	private static void CalculatePhasedBlock(FaultTreeModel project, RbdBlock block)
	{
		CalculateBlock(project, block);
		if (!project.ReportColor || IsNonPdComponent(block.Kind))
		{
			return;
		}
		RbdBlock phase = new RbdBlock("");
		double sum = 0.0;
		double duration = 0.0;
		for (int i = 0; i < project.PdPhaseCount && i < project.ReportColumnWidths.Length; i++)
		{
			if (project.ReportColumnWidths[i] <= 0.0 || project.ReportColumnVisible[i])
			{
				continue;
			}
			phase.CopyFrom(block);
			SetIntegerValue(phase, ParameterId.const_11, (int)project.DurationKinds[i]);
			SetIntegerValue(phase, ParameterId.const_45, (int)project.DurationKinds2[i]);
			if (componentTypes[(int)block.Kind].MinIndex == (int)CatalogKind.Gjb299B)
			{
				SetIntegerValue(phase, ParameterId.const_556, ToGjb299BEnvironment(project.DurationKinds3[i]));
			}
			else
			{
				SetIntegerValue(phase, ParameterId.const_763, (int)project.DurationKinds3[i]);
			}
			SetParameter(phase, ParameterId.const_5, project.ReportRowHeights[i]);
			SetParameter(phase, ParameterId.const_256, project.ReportRowHeights[i]);
			if (block.Kind == ComponentKind.const_29)
			{
				SetParameter(phase, ParameterId.const_49, project.ReportRowHeights[i]);
			}
			SetParameter(phase, ParameterId.const_537, project.ReportRowHeights[i]);
			SetParameter(phase, ParameterId.const_720, project.ReportRowHeights[i]);
			SetIntegerValue(phase, ParameterId.const_364, (int)project.DurationKinds4[i]);
			if (project.DurationKinds4[i] != DurationKind.const_758)
			{
				SetParameter(phase, ParameterId.const_363, 0.0);
			}
			CalculateBlock(project, phase);
			sum += phase.Minimum * project.ReportColumnWidths[i];
			duration += project.ReportColumnWidths[i];
		}
		if (duration > 0.0)
		{
			block.Minimum = sum / duration;
		}
	}

	/// <summary>
	/// Sums the rates of a block's children (blocks whose SourceIndex is the block) into the
	/// block, times its quantity; part blocks keep their computed rate. Sets the children's
	/// contributions and the block's MTTF (Offset, 1/rate; 0 at rate 0).
	/// </summary>
	private static double RollUp(FaultTreeModel project, int index, int depth)
	{
		RbdBlock block = project.GetPdBlock(index);
		List<RbdBlock> children = new List<RbdBlock>();
		double sum = 0.0;
		if (depth < project.PdBlockCount())
		{
			for (int i = 0; i < project.PdBlockCount(); i++)
			{
				if (i != index && project.GetPdBlock(i).SourceIndex == index)
				{
					children.Add(project.GetPdBlock(i));
					sum += RollUp(project, i, depth + 1);
				}
			}
		}
		if (children.Count > 0)
		{
			RankedEntry quantity = GetParameter(block, ParameterId.Quantity);
			block.Minimum = (quantity.IsSelected && quantity.Rank > 1) ? sum * quantity.Rank : sum;
		}
		SetContributions(children, sum);
		block.Offset = block.Minimum != 0.0 ? 1.0 / block.Minimum : 0.0;
		return block.Minimum;
	}

	/// <summary>
	/// Each block's contribution (Weight, in %: the tree's CB, the contribution plot, the Failure
	/// Rates report) is its rate's share of the rates summed with it: its parent's rate before the
	/// parent's quantity, at the top the system's rate.
	/// </summary>
	private static void SetContributions(List<RbdBlock> blocks, double sum)
	{
		foreach (RbdBlock block in blocks)
		{
			block.Weight = sum != 0.0 ? 100.0 * block.Minimum / sum : 0.0;
		}
	}

	public static void CalculatePredictions(FaultTreeModel project)
	{
		CalculatePredictions(project, true);
	}

	/// <summary>The parts whose failure was reported last: the trees recalculate on every refresh.</summary>
	private static string reportedFailures = "";

	/// <summary>
	/// Computes every part block (over the phases when phased) and rolls the rates up, the top
	/// blocks' into the project's rate (Frequency, the Blocks header's and the plots' system) and its
	/// MTTF (ReportLineHeight, 1/rate), with each block's contribution and MTTF. A part
	/// whose calculation fails keeps its rate and the others are still calculated; the failure is
	/// reported when the run is done, naming the parts, unless the same parts failed last time.
	/// </summary>
	private static void CalculatePredictions(FaultTreeModel project, bool phased)
	{
		if (project == null || componentTypes == null)
		{
			return;
		}
		Exception failure = null;
		string failed = "";
		for (int i = 0; i < project.PdBlockCount(); i++)
		{
			RbdBlock block = project.GetPdBlock(i);
			try
			{
				if (phased)
				{
					CalculatePhasedBlock(project, block);
				}
				else
				{
					CalculateBlock(project, block);
				}
			}
			catch (Exception ex)
			{
				failure = failure ?? ex;
				failed += (failed.Length > 0 ? ", " : "") + block.Name;
			}
		}
		project.Frequency = 0.0;
		List<RbdBlock> top = new List<RbdBlock>();
		for (int i = 0; i < project.PdBlockCount(); i++)
		{
			if (project.GetPdBlock(i).SourceIndex == -1)
			{
				top.Add(project.GetPdBlock(i));
				project.Frequency += RollUp(project, i, 0);
			}
		}
		SetContributions(top, project.Frequency);
		project.ReportLineHeight = project.Frequency != 0.0 ? 1.0 / project.Frequency : 0.0;
		bool report = failure != null && failed != reportedFailures;
		reportedFailures = failed;
		if (report)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Calculation error") + ": " + failed, failure, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>Recalculates every prediction block of the current project.</summary>
	public static void CalculatePredictions()
	{
		CalculatePredictions(Project);
	}

	/// <summary>
	/// Recalculates from block index (-1: the whole project) at the parameters the blocks hold:
	/// the plots set each phase, environment or stress themselves.
	/// </summary>
	public static void CalculatePredictionsUnphased(int index)
	{
		CalculatePredictions(Project, false);
	}

	public static void CalculateBlock(RbdBlock block)
	{
		CalculateBlock(Project, block);
	}

	/// <summary>Computes an edited block before it replaces block index.</summary>
	public static void CalculateEditedBlock(FaultTreeModel project, int index, RbdBlock editedBlock)
	{
		CalculateBlock(project, editedBlock);
	}

	/// <summary>Fits each block's readings to its type: parameters a type no longer lists keep their slot.</summary>
	public static void RegisterProjectCodes(FaultTreeModel project)
	{
		CalculatePredictions(project);
	}

	public static void ImportPdBlockCodes(FaultTreeModel project, int index)
	{
		CalculateBlock(project, project.GetPdBlock(index));
	}

	public static void RenumberPdBlock(FaultTreeModel project, int index)
	{
		CalculatePredictions(project);
	}

	public static void RefreshPdBlock(FaultTreeModel project, int index)
	{
		CalculatePredictions(project);
	}

	public static void RefreshCodes()
	{
		CalculatePredictions();
	}

	public static void RebuildCodes()
	{
		CalculatePredictions();
	}

	public static void Refresh()
	{
		CalculatePredictions();
	}

	public static void Update()
	{
		CalculatePredictions();
	}

	public static void UpdateProcessDiagram()
	{
		CalculatePredictions();
	}
}
