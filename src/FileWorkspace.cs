/*
 * Manages a folder of template files. It finds the folder, lists and loads the template files in
 * it, copies outside files into it under names that do not clash, and edits the text of generated
 * source around a fixed marker. The constructor settles CurrentDirectory once, from the registry
 * or from a default folder it creates, and every instance method builds its paths from that value.
 * The listing methods follow the same path: check that the folder exists, find the files with
 * FileExtension, order them, and load each one through a fresh TextCleaner, keeping its Settings.
 * The static helpers that edit text use no instance state, so callers can use them without a
 * folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using WordCleaner.Properties;

/// <summary>
/// Holds one working folder and the file operations that depend on it; the static members are
/// shared tables and text helpers used across the program.
/// </summary>
internal class FileWorkspace
{
	/// <summary>
	/// Default folder, built once when the type initializes as the user's Documents path, a
	/// separator and a folder name from the resource resolver; it has no trailing separator, so
	/// callers add one where a file path is joined to it.
	/// </summary>
	public static string BaseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar + StringResolver3.GetResourceString(112153);

	/// <summary>
	/// Backing field for CurrentDirectory; the constructor overwrites it with the registry value,
	/// or throws before leaving it half set.
	/// </summary>
	private string currentDirectory;

	/// <summary>
	/// Extension that every template file carries; it is used both as the search filter ("*" plus
	/// this value) and as the suffix BuildFilePath appends, so listing and saving stay consistent.
	/// </summary>
	public static string FileExtension = StringResolver3.GetResourceString(107219);

	public const string TitleText = "Doc Converter Pro";

	/// <summary>
	/// Lines that bound a generated block when it is written; each ends in CRLF so the marker stays
	/// on its own line.
	/// </summary>
	public const string GeneratedStartLine = "// AUTO GENERATED CODE START - PLEASE DO NOT MODIFY CODE BELOW TILL THE END OF AUTO GENERATED CODE END\r\n";

	/// <summary>
	/// Regex form of the start line; the character class [WC4 ]* accepts any run of those
	/// characters and spaces after "// ", so a start line that has extra tokens in that spot still
	/// matches.
	/// </summary>
	public const string GeneratedStartPattern = "// [WC4 ]*AUTO GENERATED CODE START - PLEASE DO NOT MODIFY CODE BELOW TILL THE END OF [WC4 ]*AUTO GENERATED CODE END";

	public const string GeneratedEndLine = "// AUTO GENERATED CODE END\r\n";

	/// <summary>
	/// Regex form of the end line, with the same tolerant character class as the start pattern.
	/// </summary>
	public const string GeneratedEndPattern = "// [WC4 ]*AUTO GENERATED CODE END";

	/// <summary>
	/// Plain-text bounds of a settings region; the start marker ends in a space so text can follow
	/// it on the same line.
	/// </summary>
	public const string SettingsStartMarker = "// SETTINGS START ";

	public const string SettingsEndMarker = "// SETTINGS END";

	public const string LineBreak = "\r\n";

	/// <summary>
	/// Rectangular table of 35 rows and five columns; rows with fewer real entries are padded with
	/// empty strings, because a two-dimensional array needs every row the same width, so readers
	/// should treat "" as an absent value and not as data.
	/// </summary>
	public static string[,] TemplateFunctions = new string[,]
	{
		{ StringResolver3.GetResourceString(107116), StringResolver3.GetResourceString(107112), StringResolver3.GetResourceString(107133), "", "" },
		{ StringResolver3.GetResourceString(108832), StringResolver3.GetResourceString(108999), StringResolver3.GetResourceString(108819), "", "" },
		{ StringResolver3.GetResourceString(109047), StringResolver3.GetResourceString(108939), StringResolver3.GetResourceString(108819), "", "" },
		{ StringResolver3.GetResourceString(108984), StringResolver3.GetResourceString(109148), StringResolver3.GetResourceString(108819), "", "" },
		{ StringResolver3.GetResourceString(109069), StringResolver3.GetResourceString(109083), StringResolver3.GetResourceString(109249), "", "" },
		{ StringResolver3.GetResourceString(109286), "", "", "", "" },
		{ StringResolver3.GetResourceString(109296), StringResolver3.GetResourceString(109206), "", "", "" },
		{ StringResolver3.GetResourceString(109383), StringResolver3.GetResourceString(109396), "", "", "" },
		{ StringResolver3.GetResourceString(109319), StringResolver3.GetResourceString(109332), "", "", "" },
		{ StringResolver3.GetResourceString(109512), StringResolver3.GetResourceString(109542), "", "", "" },
		{ StringResolver3.GetResourceString(109463), StringResolver3.GetResourceString(109485), StringResolver3.GetResourceString(109663), "", "" },
		{ StringResolver3.GetResourceString(109678), StringResolver3.GetResourceString(109693), "", "", "" },
		{ StringResolver3.GetResourceString(109613), StringResolver3.GetResourceString(109616), "", "", "" },
		{ StringResolver3.GetResourceString(109777), StringResolver3.GetResourceString(109802), StringResolver3.GetResourceString(109726), "", "" },
		{ StringResolver3.GetResourceString(109729), StringResolver3.GetResourceString(109753), "", "", "" },
		{ StringResolver3.GetResourceString(109946), StringResolver3.GetResourceString(109838), "", "", "" },
		{ StringResolver3.GetResourceString(109858), "", "", "", "" },
		{ StringResolver3.GetResourceString(109877), "", "", "", "" },
		{ StringResolver3.GetResourceString(110021), StringResolver3.GetResourceString(110054), StringResolver3.GetResourceString(109960), StringResolver3.GetResourceString(110170), "" },
		{ StringResolver3.GetResourceString(110108), StringResolver3.GetResourceString(110139), StringResolver3.GetResourceString(109960), StringResolver3.GetResourceString(110170), StringResolver3.GetResourceString(110209) },
		{ StringResolver3.GetResourceString(110267), StringResolver3.GetResourceString(110422), StringResolver3.GetResourceString(110340), "", "" },
		{ StringResolver3.GetResourceString(110349), StringResolver3.GetResourceString(109485), StringResolver3.GetResourceString(110368), StringResolver3.GetResourceString(110340), "" },
		{ StringResolver3.GetResourceString(110384), StringResolver3.GetResourceString(110540), StringResolver3.GetResourceString(110591), "", "" },
		{ StringResolver3.GetResourceString(110503), StringResolver3.GetResourceString(110525), StringResolver3.GetResourceString(110591), StringResolver3.GetResourceString(110209), "" },
		{ StringResolver3.GetResourceString(106496), StringResolver3.GetResourceString(106522), StringResolver3.GetResourceString(106550), StringResolver3.GetResourceString(106553), "" },
		{ StringResolver3.GetResourceString(106708), StringResolver3.GetResourceString(106522), StringResolver3.GetResourceString(106550), StringResolver3.GetResourceString(106553), "" },
		{ StringResolver3.GetResourceString(106740), StringResolver3.GetResourceString(106522), StringResolver3.GetResourceString(106632), StringResolver3.GetResourceString(106664), "" },
		{ StringResolver3.GetResourceString(106686), StringResolver3.GetResourceString(106522), StringResolver3.GetResourceString(106632), StringResolver3.GetResourceString(106664), "" },
		{ StringResolver3.GetResourceString(106840), StringResolver3.GetResourceString(106861), StringResolver3.GetResourceString(110340), "", "" },
		{ StringResolver3.GetResourceString(106766), StringResolver3.GetResourceString(106781), StringResolver3.GetResourceString(110340), StringResolver3.GetResourceString(110209), "" },
		{ StringResolver3.GetResourceString(106962), StringResolver3.GetResourceString(106979), StringResolver3.GetResourceString(106890), "", "" },
		{ StringResolver3.GetResourceString(106924), StringResolver3.GetResourceString(107084), "", "", "" },
		{ StringResolver3.GetResourceString(108876), StringResolver3.GetResourceString(108899), StringResolver3.GetResourceString(108819), "", "" },
		{ StringResolver3.GetResourceString(107023), StringResolver3.GetResourceString(108899), StringResolver3.GetResourceString(107037), "", "" },
		{ StringResolver3.GetResourceString(107049), StringResolver3.GetResourceString(108899), StringResolver3.GetResourceString(107207), "", "" }
	};

	/// <summary>
	/// Name list filled from resource ids when the type initializes; some ids appear more than
	/// once, so code that searches it must not assume the entries are distinct.
	/// </summary>
	public static string[] InsertableNames = {
		StringResolver3.GetResourceString(112175), StringResolver3.GetResourceString(112176), StringResolver3.GetResourceString(107231), StringResolver3.GetResourceString(112187),
		StringResolver3.GetResourceString(112323), StringResolver3.GetResourceString(112331), StringResolver3.GetResourceString(112338), StringResolver3.GetResourceString(107238),
		StringResolver3.GetResourceString(107237), StringResolver3.GetResourceString(112363), StringResolver3.GetResourceString(107244), StringResolver3.GetResourceString(112361),
		StringResolver3.GetResourceString(112370), StringResolver3.GetResourceString(107255), StringResolver3.GetResourceString(112259), StringResolver3.GetResourceString(107263),
		StringResolver3.GetResourceString(112271), StringResolver3.GetResourceString(107257), StringResolver3.GetResourceString(112274), StringResolver3.GetResourceString(112287),
		StringResolver3.GetResourceString(112300), StringResolver3.GetResourceString(112308), StringResolver3.GetResourceString(112319), StringResolver3.GetResourceString(112312),
		StringResolver3.GetResourceString(112453), StringResolver3.GetResourceString(112449), StringResolver3.GetResourceString(107140), StringResolver3.GetResourceString(112474),
		StringResolver3.GetResourceString(112494), StringResolver3.GetResourceString(112501), StringResolver3.GetResourceString(112497), StringResolver3.GetResourceString(112509),
		StringResolver3.GetResourceString(112504), StringResolver3.GetResourceString(112479), StringResolver3.GetResourceString(112391), StringResolver3.GetResourceString(112386),
		StringResolver3.GetResourceString(107151), StringResolver3.GetResourceString(107147), StringResolver3.GetResourceString(112419), StringResolver3.GetResourceString(112439),
		StringResolver3.GetResourceString(112432), StringResolver3.GetResourceString(112442), StringResolver3.GetResourceString(112599), StringResolver3.GetResourceString(112594),
		StringResolver3.GetResourceString(112593), StringResolver3.GetResourceString(112604), StringResolver3.GetResourceString(112603), StringResolver3.GetResourceString(112614),
		StringResolver3.GetResourceString(112579), StringResolver3.GetResourceString(112613), StringResolver3.GetResourceString(112608), StringResolver3.GetResourceString(112621),
		StringResolver3.GetResourceString(112619), StringResolver3.GetResourceString(112626), StringResolver3.GetResourceString(112638), StringResolver3.GetResourceString(112632),
		StringResolver3.GetResourceString(107158), StringResolver3.GetResourceString(112516), StringResolver3.GetResourceString(107166), StringResolver3.GetResourceString(107163),
		StringResolver3.GetResourceString(112540), StringResolver3.GetResourceString(112539), StringResolver3.GetResourceString(107174), StringResolver3.GetResourceString(112545),
		StringResolver3.GetResourceString(107182), StringResolver3.GetResourceString(107190), StringResolver3.GetResourceString(112566), StringResolver3.GetResourceString(112568),
		StringResolver3.GetResourceString(107187), StringResolver3.GetResourceString(107192), StringResolver3.GetResourceString(108619), StringResolver3.GetResourceString(107333),
		StringResolver3.GetResourceString(108640), StringResolver3.GetResourceString(107342), StringResolver3.GetResourceString(108550), StringResolver3.GetResourceString(108548),
		StringResolver3.GetResourceString(107350), StringResolver3.GetResourceString(107345), StringResolver3.GetResourceString(108558), StringResolver3.GetResourceString(108563),
		StringResolver3.GetResourceString(107367), StringResolver3.GetResourceString(108578), StringResolver3.GetResourceString(108591), StringResolver3.GetResourceString(108606),
		StringResolver3.GetResourceString(108601), StringResolver3.GetResourceString(107361), StringResolver3.GetResourceString(107368), StringResolver3.GetResourceString(108759),
		StringResolver3.GetResourceString(108766), StringResolver3.GetResourceString(108771), StringResolver3.GetResourceString(108787), StringResolver3.GetResourceString(107381),
		StringResolver3.GetResourceString(108799), StringResolver3.GetResourceString(108793), StringResolver3.GetResourceString(108675), StringResolver3.GetResourceString(108686),
		StringResolver3.GetResourceString(107377), StringResolver3.GetResourceString(108695), StringResolver3.GetResourceString(108689), StringResolver3.GetResourceString(108700),
		StringResolver3.GetResourceString(108707), StringResolver3.GetResourceString(108717), StringResolver3.GetResourceString(108722), StringResolver3.GetResourceString(108721),
		StringResolver3.GetResourceString(108735), StringResolver3.GetResourceString(108730), StringResolver3.GetResourceString(108864), StringResolver3.GetResourceString(107270),
		StringResolver3.GetResourceString(112190), StringResolver3.GetResourceString(107266), StringResolver3.GetResourceString(107277), StringResolver3.GetResourceString(107283),
		StringResolver3.GetResourceString(107290), StringResolver3.GetResourceString(107300), StringResolver3.GetResourceString(107310), StringResolver3.GetResourceString(107306),
		StringResolver3.GetResourceString(107314), StringResolver3.GetResourceString(107327), StringResolver3.GetResourceString(107458), StringResolver3.GetResourceString(107466),
		StringResolver3.GetResourceString(107477), StringResolver3.GetResourceString(107481), StringResolver3.GetResourceString(107501), StringResolver3.GetResourceString(107510),
		StringResolver3.GetResourceString(107518), StringResolver3.GetResourceString(107398), StringResolver3.GetResourceString(112319), StringResolver3.GetResourceString(107406),
		StringResolver3.GetResourceString(107400), StringResolver3.GetResourceString(107408), StringResolver3.GetResourceString(112312), StringResolver3.GetResourceString(107418),
		StringResolver3.GetResourceString(107427), StringResolver3.GetResourceString(107432), StringResolver3.GetResourceString(107442), StringResolver3.GetResourceString(107455),
		StringResolver3.GetResourceString(107591), StringResolver3.GetResourceString(107599), StringResolver3.GetResourceString(107607), StringResolver3.GetResourceString(107614),
		StringResolver3.GetResourceString(107611), StringResolver3.GetResourceString(107616), StringResolver3.GetResourceString(107624), StringResolver3.GetResourceString(112501),
		StringResolver3.GetResourceString(107634), StringResolver3.GetResourceString(107643), StringResolver3.GetResourceString(107523), StringResolver3.GetResourceString(107532),
		StringResolver3.GetResourceString(112432), StringResolver3.GetResourceString(107528), StringResolver3.GetResourceString(107548), StringResolver3.GetResourceString(107556),
		StringResolver3.GetResourceString(107567), StringResolver3.GetResourceString(107560), StringResolver3.GetResourceString(107569), StringResolver3.GetResourceString(107576),
		StringResolver3.GetResourceString(107727), StringResolver3.GetResourceString(107722), StringResolver3.GetResourceString(112523), StringResolver3.GetResourceString(107166),
		StringResolver3.GetResourceString(107732), StringResolver3.GetResourceString(112539), StringResolver3.GetResourceString(107741), StringResolver3.GetResourceString(107741),
		StringResolver3.GetResourceString(107746), StringResolver3.GetResourceString(107767), StringResolver3.GetResourceString(107771), StringResolver3.GetResourceString(107649),
		StringResolver3.GetResourceString(107659), StringResolver3.GetResourceString(107666), StringResolver3.GetResourceString(107675), StringResolver3.GetResourceString(107684),
		StringResolver3.GetResourceString(107695), StringResolver3.GetResourceString(107700), StringResolver3.GetResourceString(107708), StringResolver3.GetResourceString(108633),
		StringResolver3.GetResourceString(107847), StringResolver3.GetResourceString(107854), StringResolver3.GetResourceString(107863), StringResolver3.GetResourceString(107871),
		StringResolver3.GetResourceString(107874), StringResolver3.GetResourceString(107882), StringResolver3.GetResourceString(107888), StringResolver3.GetResourceString(107783),
		StringResolver3.GetResourceString(107791), StringResolver3.GetResourceString(107798), StringResolver3.GetResourceString(107802), StringResolver3.GetResourceString(107822),
		StringResolver3.GetResourceString(107829), StringResolver3.GetResourceString(107833), StringResolver3.GetResourceString(107983), StringResolver3.GetResourceString(107991),
		StringResolver3.GetResourceString(107996), StringResolver3.GetResourceString(108005), StringResolver3.GetResourceString(108005), StringResolver3.GetResourceString(108010),
		StringResolver3.GetResourceString(108018), StringResolver3.GetResourceString(108029), StringResolver3.GetResourceString(107906), StringResolver3.GetResourceString(107918),
		StringResolver3.GetResourceString(107914), StringResolver3.GetResourceString(107927), StringResolver3.GetResourceString(107935), StringResolver3.GetResourceString(107929),
		StringResolver3.GetResourceString(107936), StringResolver3.GetResourceString(107946), StringResolver3.GetResourceString(107952), StringResolver3.GetResourceString(107961),
		StringResolver3.GetResourceString(108099), StringResolver3.GetResourceString(108746), StringResolver3.GetResourceString(108108), StringResolver3.GetResourceString(108104),
		StringResolver3.GetResourceString(108112), StringResolver3.GetResourceString(108761), StringResolver3.GetResourceString(108779), StringResolver3.GetResourceString(108122),
		StringResolver3.GetResourceString(108131), StringResolver3.GetResourceString(108138), StringResolver3.GetResourceString(108707), StringResolver3.GetResourceString(108151),
		StringResolver3.GetResourceString(108144), StringResolver3.GetResourceString(108155), StringResolver3.GetResourceString(108034), StringResolver3.GetResourceString(108044),
		StringResolver3.GetResourceString(108050), StringResolver3.GetResourceString(108058), StringResolver3.GetResourceString(108068), StringResolver3.GetResourceString(108079)
	};

	/// <summary>
	/// Second resource-backed name list, which shares many ids with InsertableNames; order is kept
	/// as written, so any index-based use depends on this exact sequence.
	/// </summary>
	public static string[] TagNames = {
		StringResolver3.GetResourceString(112175), StringResolver3.GetResourceString(112171), StringResolver3.GetResourceString(112176), StringResolver3.GetResourceString(112190),
		StringResolver3.GetResourceString(112187), StringResolver3.GetResourceString(112323), StringResolver3.GetResourceString(112331), StringResolver3.GetResourceString(112338),
		StringResolver3.GetResourceString(112351), StringResolver3.GetResourceString(112359), StringResolver3.GetResourceString(112353), StringResolver3.GetResourceString(112363),
		StringResolver3.GetResourceString(112361), StringResolver3.GetResourceString(112370), StringResolver3.GetResourceString(112379), StringResolver3.GetResourceString(112263),
		StringResolver3.GetResourceString(112259), StringResolver3.GetResourceString(112271), StringResolver3.GetResourceString(112274), StringResolver3.GetResourceString(112287),
		StringResolver3.GetResourceString(112282), StringResolver3.GetResourceString(112293), StringResolver3.GetResourceString(112300), StringResolver3.GetResourceString(112308),
		StringResolver3.GetResourceString(112319), StringResolver3.GetResourceString(112312), StringResolver3.GetResourceString(112453), StringResolver3.GetResourceString(112449),
		StringResolver3.GetResourceString(112470), StringResolver3.GetResourceString(112479), StringResolver3.GetResourceString(112474), StringResolver3.GetResourceString(112486),
		StringResolver3.GetResourceString(112494), StringResolver3.GetResourceString(112490), StringResolver3.GetResourceString(112501), StringResolver3.GetResourceString(112497),
		StringResolver3.GetResourceString(112509), StringResolver3.GetResourceString(112504), StringResolver3.GetResourceString(112391), StringResolver3.GetResourceString(112386),
		StringResolver3.GetResourceString(112396), StringResolver3.GetResourceString(112405), StringResolver3.GetResourceString(112408), StringResolver3.GetResourceString(112419),
		StringResolver3.GetResourceString(112428), StringResolver3.GetResourceString(112439), StringResolver3.GetResourceString(112432), StringResolver3.GetResourceString(112442),
		StringResolver3.GetResourceString(112579), StringResolver3.GetResourceString(112588), StringResolver3.GetResourceString(112599), StringResolver3.GetResourceString(112594),
		StringResolver3.GetResourceString(112593), StringResolver3.GetResourceString(112604), StringResolver3.GetResourceString(112603), StringResolver3.GetResourceString(112614),
		StringResolver3.GetResourceString(112613), StringResolver3.GetResourceString(112608), StringResolver3.GetResourceString(112621), StringResolver3.GetResourceString(112619),
		StringResolver3.GetResourceString(112626), StringResolver3.GetResourceString(112638), StringResolver3.GetResourceString(112632), StringResolver3.GetResourceString(112516),
		StringResolver3.GetResourceString(112512), StringResolver3.GetResourceString(112523), StringResolver3.GetResourceString(112533), StringResolver3.GetResourceString(112540),
		StringResolver3.GetResourceString(112539), StringResolver3.GetResourceString(112548), StringResolver3.GetResourceString(112545), StringResolver3.GetResourceString(112557),
		StringResolver3.GetResourceString(112566), StringResolver3.GetResourceString(112563), StringResolver3.GetResourceString(112568), StringResolver3.GetResourceString(108613),
		StringResolver3.GetResourceString(108623), StringResolver3.GetResourceString(108619), StringResolver3.GetResourceString(108624), StringResolver3.GetResourceString(108633),
		StringResolver3.GetResourceString(108640), StringResolver3.GetResourceString(108655), StringResolver3.GetResourceString(108660), StringResolver3.GetResourceString(108671),
		StringResolver3.GetResourceString(108550), StringResolver3.GetResourceString(108548), StringResolver3.GetResourceString(108558), StringResolver3.GetResourceString(108554),
		StringResolver3.GetResourceString(108563), StringResolver3.GetResourceString(108561), StringResolver3.GetResourceString(108572), StringResolver3.GetResourceString(108571),
		StringResolver3.GetResourceString(108580), StringResolver3.GetResourceString(108578), StringResolver3.GetResourceString(108591), StringResolver3.GetResourceString(108598),
		StringResolver3.GetResourceString(108606), StringResolver3.GetResourceString(108601), StringResolver3.GetResourceString(108739), StringResolver3.GetResourceString(108746),
		StringResolver3.GetResourceString(108759), StringResolver3.GetResourceString(108766), StringResolver3.GetResourceString(108761), StringResolver3.GetResourceString(108771),
		StringResolver3.GetResourceString(108783), StringResolver3.GetResourceString(108779), StringResolver3.GetResourceString(108787), StringResolver3.GetResourceString(108799),
		StringResolver3.GetResourceString(108793), StringResolver3.GetResourceString(108675), StringResolver3.GetResourceString(108686), StringResolver3.GetResourceString(108695),
		StringResolver3.GetResourceString(108689), StringResolver3.GetResourceString(108700), StringResolver3.GetResourceString(108710), StringResolver3.GetResourceString(108707),
		StringResolver3.GetResourceString(108717), StringResolver3.GetResourceString(108712), StringResolver3.GetResourceString(108722), StringResolver3.GetResourceString(108721),
		StringResolver3.GetResourceString(108735), StringResolver3.GetResourceString(108730), StringResolver3.GetResourceString(108870), StringResolver3.GetResourceString(108864)
	};

	/// <summary>
	/// Resource-backed name list whose entries largely repeat the later part of InsertableNames; it
	/// is built at type initialization like the other tables.
	/// </summary>
	public static string[] AttributeNames = {
		StringResolver3.GetResourceString(112190), StringResolver3.GetResourceString(108073), StringResolver3.GetResourceString(107266), StringResolver3.GetResourceString(107277),
		StringResolver3.GetResourceString(107283), StringResolver3.GetResourceString(107290), StringResolver3.GetResourceString(107300), StringResolver3.GetResourceString(107310),
		StringResolver3.GetResourceString(107306), StringResolver3.GetResourceString(107314), StringResolver3.GetResourceString(107327), StringResolver3.GetResourceString(107458),
		StringResolver3.GetResourceString(107466), StringResolver3.GetResourceString(107477), StringResolver3.GetResourceString(107481), StringResolver3.GetResourceString(107501),
		StringResolver3.GetResourceString(107510), StringResolver3.GetResourceString(107518), StringResolver3.GetResourceString(107398), StringResolver3.GetResourceString(112319),
		StringResolver3.GetResourceString(107406), StringResolver3.GetResourceString(107400), StringResolver3.GetResourceString(107408), StringResolver3.GetResourceString(112312),
		StringResolver3.GetResourceString(107418), StringResolver3.GetResourceString(107427), StringResolver3.GetResourceString(107432), StringResolver3.GetResourceString(107442),
		StringResolver3.GetResourceString(107455), StringResolver3.GetResourceString(107591), StringResolver3.GetResourceString(107599), StringResolver3.GetResourceString(107607),
		StringResolver3.GetResourceString(107614), StringResolver3.GetResourceString(107611), StringResolver3.GetResourceString(107616), StringResolver3.GetResourceString(107624),
		StringResolver3.GetResourceString(112501), StringResolver3.GetResourceString(107634), StringResolver3.GetResourceString(107643), StringResolver3.GetResourceString(107523),
		StringResolver3.GetResourceString(107532), StringResolver3.GetResourceString(112432), StringResolver3.GetResourceString(107528), StringResolver3.GetResourceString(107548),
		StringResolver3.GetResourceString(107556), StringResolver3.GetResourceString(107567), StringResolver3.GetResourceString(107560), StringResolver3.GetResourceString(107569),
		StringResolver3.GetResourceString(107576), StringResolver3.GetResourceString(107727), StringResolver3.GetResourceString(107722), StringResolver3.GetResourceString(112523),
		StringResolver3.GetResourceString(107166), StringResolver3.GetResourceString(107732), StringResolver3.GetResourceString(112539), StringResolver3.GetResourceString(107741),
		StringResolver3.GetResourceString(107746), StringResolver3.GetResourceString(107767), StringResolver3.GetResourceString(107771), StringResolver3.GetResourceString(107649),
		StringResolver3.GetResourceString(107659), StringResolver3.GetResourceString(107666), StringResolver3.GetResourceString(107675), StringResolver3.GetResourceString(107684),
		StringResolver3.GetResourceString(107695), StringResolver3.GetResourceString(107700), StringResolver3.GetResourceString(107708), StringResolver3.GetResourceString(108633),
		StringResolver3.GetResourceString(107847), StringResolver3.GetResourceString(107854), StringResolver3.GetResourceString(107863), StringResolver3.GetResourceString(107871),
		StringResolver3.GetResourceString(107874), StringResolver3.GetResourceString(107882), StringResolver3.GetResourceString(107888), StringResolver3.GetResourceString(107783),
		StringResolver3.GetResourceString(107791), StringResolver3.GetResourceString(107798), StringResolver3.GetResourceString(107802), StringResolver3.GetResourceString(107822),
		StringResolver3.GetResourceString(107829), StringResolver3.GetResourceString(107833), StringResolver3.GetResourceString(107983), StringResolver3.GetResourceString(107991),
		StringResolver3.GetResourceString(107996), StringResolver3.GetResourceString(108005), StringResolver3.GetResourceString(108010), StringResolver3.GetResourceString(108018),
		StringResolver3.GetResourceString(108029), StringResolver3.GetResourceString(107906), StringResolver3.GetResourceString(107918), StringResolver3.GetResourceString(107914),
		StringResolver3.GetResourceString(107927), StringResolver3.GetResourceString(107935), StringResolver3.GetResourceString(107929), StringResolver3.GetResourceString(107936),
		StringResolver3.GetResourceString(107946), StringResolver3.GetResourceString(107952), StringResolver3.GetResourceString(107961), StringResolver3.GetResourceString(108099),
		StringResolver3.GetResourceString(108746), StringResolver3.GetResourceString(108108), StringResolver3.GetResourceString(108104), StringResolver3.GetResourceString(108112),
		StringResolver3.GetResourceString(108761), StringResolver3.GetResourceString(108779), StringResolver3.GetResourceString(108122), StringResolver3.GetResourceString(108131),
		StringResolver3.GetResourceString(108138), StringResolver3.GetResourceString(108707), StringResolver3.GetResourceString(108151), StringResolver3.GetResourceString(108144),
		StringResolver3.GetResourceString(108155), StringResolver3.GetResourceString(108034), StringResolver3.GetResourceString(108044), StringResolver3.GetResourceString(108050),
		StringResolver3.GetResourceString(108058), StringResolver3.GetResourceString(108068), StringResolver3.GetResourceString(108079)
	};

	/// <summary>
	/// Working folder that every instance path is built from; the setter does no checks, so a value
	/// that lacks a trailing separator makes BuildFilePath and FileExists glue the file name onto
	/// the folder name.
	/// </summary>
	public string CurrentDirectory
	{
		get
		{
			return currentDirectory;
		}
		set
		{
			currentDirectory = value;
		}
	}

	/// <summary>
	/// Settles the working folder: start from the default, prefer the registry value, create and
	/// register the default if none is stored, and fail if the chosen folder is missing.
	/// </summary>
	public FileWorkspace()
	{
		// Gives the field a value before the registry lookup; if the lookup or the existence check
		// throws, the object is never handed out anyway.
		currentDirectory = BaseDirectory + Path.DirectorySeparatorChar;
		string directory = ApplicationRegistry.GetValue(AppRegistry.TemplatesFolder);
		// Null and empty both count as "never configured", which triggers the default folder
		// setup.
		if (string.IsNullOrEmpty(directory))
		{
			// Creates the default folder and writes it to the registry; the value is then read
			// back rather than assumed, so later code sees exactly what was stored.
			CreateDefaultDirectory();
			directory = ApplicationRegistry.GetValue(AppRegistry.TemplatesFolder);
		}
		// A stored folder that has since been deleted or moved is not recreated here; construction
		// stops with an exception that names the path.
		if (!Directory.Exists(directory))
		{
			throw new Exception("Could not find the Project directory you have chosen: " + directory + StringResolver3.GetResourceString(111515));
		}
		currentDirectory = directory;
	}

	/// <summary>
	/// Creates the default folder (CreateDirectory does nothing if it already exists) and stores it
	/// in the registry with a trailing separator, so plain concatenation in BuildFilePath lands
	/// inside it.
	/// </summary>
	public static void CreateDefaultDirectory()
	{
		Directory.CreateDirectory(BaseDirectory);
		ApplicationRegistry.SetValue(AppRegistry.TemplatesFolder, BaseDirectory + Path.DirectorySeparatorChar);
	}

	/// <summary>
	/// Joins folder, bare name and extension with no separator added; for a name "report" the
	/// result is CurrentDirectory + "report" + FileExtension, which needs CurrentDirectory to end
	/// in a separator.
	/// </summary>
	public string BuildFilePath(string name)
	{
		return CurrentDirectory + name + FileExtension;
	}

	/// <summary>
	/// Loads every template in the folder except those whose parsed output type is in
	/// excludedTypes; a missing folder and an empty folder each show a message and return an empty
	/// list, so callers cannot tell those cases apart from the result alone.
	/// </summary>
	public ArrayList CollectTemplates(WordCleaner.OutputType[] excludedTypes, CleanupOptions options)
	{
		if (CheckDirectory(options))
		{
			ArrayList arrayList = new ArrayList();
			// Only the top level of the folder is searched; subfolders are ignored.
			string[] files = Directory.GetFiles(CurrentDirectory, "*" + FileExtension);
			// Sorting gives a stable order by path, which with one folder means by file name.
			Array.Sort(files);
			if (files.Length != 0)
			{
				for (int i = 0; i < files.Length; i++)
				{
					// A new TextCleaner per file keeps settings from one template from carrying
					// into the next; options is passed by ref to its constructor.
					TextCleaner item = new TextCleaner(ref options);
					string file = files[i];
					// The output type is parsed from the file before the full read, so excluded
					// templates are skipped without being loaded.
					if (!excludedTypes.Contains(item.ParseOutputType(file)))
					{
						item.ReadTemplate(file);
						arrayList.Add(item.Settings);
					}
				}
			}
			else
			{
				// Runs only when no file matched the extension at all; if files exist but all are
				// excluded, no message appears and the list is just empty.
				ReportNoFiles(options);
			}
			// Holds each loaded template's Settings object, in sorted file order.
			return arrayList;
		}
		return new ArrayList();
	}

	/// <summary>
	/// Turns an include list into the exclude list CollectTemplates expects: every OutputType value
	/// not in types is excluded. For example, passing a single type excludes every other type, so
	/// only templates of that type come back; passing an empty array excludes all types.
	/// </summary>
	public ArrayList GetTemplates(WordCleaner.OutputType[] types, CleanupOptions options)
	{
		return CollectTemplates(((WordCleaner.OutputType[])Enum.GetValues(typeof(WordCleaner.OutputType))).Except(types).ToArray(), options);
	}

	/// <summary>
	/// Warning shown for a folder with no template files; the folder path comes first so the user
	/// sees where the search was made.
	/// </summary>
	private void ReportNoFiles(CleanupOptions options)
	{
		MessageHelper.ShowMessage(CurrentDirectory + Resources.CmnFrm_CreateDCPDirectory_WC4_DCP, TextUtilities.WarningTitle, options);
	}

	/// <summary>
	/// Gate for the listing methods: shows an error naming the folder and returns false when it is
	/// missing, so callers return an empty list instead of letting the file search throw.
	/// </summary>
	private bool CheckDirectory(CleanupOptions options)
	{
		if (!Directory.Exists(CurrentDirectory))
		{
			MessageHelper.ShowMessage(CurrentDirectory + Resources.CmnFrm_CreateDCPDirectory_WC4_DCP_NOT_FOUND, TextUtilities.ErrorTitle, options);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Loads every template in the folder with no type filter, in name order, using the same
	/// missing and empty handling as CollectTemplates.
	/// </summary>
	public ArrayList ListTemplates(CleanupOptions options)
	{
		if (CheckDirectory(options))
		{
			ArrayList arrayList = new ArrayList();
			string[] array = Directory.GetFiles(CurrentDirectory, "*" + FileExtension);
			if (array.Length != 0)
			{
				// Copies the paths into a List only to sort them; the order matches the Array.Sort
				// used in CollectTemplates.
				List<string> list = new List<string>();
				list.AddRange(array);
				list.Sort();
				array = list.ToArray();
				for (int j = 0; j < array.Length; j++)
				{
					string file = array[j];
					// Fresh TextCleaner per file, as in CollectTemplates, so each Settings object
					// is independent.
					TextCleaner item = new TextCleaner(ref options);
					item.ReadTemplate(file);
					arrayList.Add(item.Settings);
				}
			}
			else
			{
				ReportNoFiles(options);
			}
			return arrayList;
		}
		return new ArrayList();
	}

	/// <summary>
	/// Same as ListTemplates but ordered by last write time, newest first, so recently saved
	/// templates come first.
	/// </summary>
	public ArrayList ListTemplatesNewestFirst(CleanupOptions options)
	{
		if (CheckDirectory(options))
		{
			ArrayList arrayList = new ArrayList();
			DirectoryInfo directoryInfo = new DirectoryInfo(CurrentDirectory);
			// Sorting FileInfo by LastWriteTime reads timestamps the directory search already
			// gathered; files with equal times keep no guaranteed order between them.
			FileInfo[] array = (from t in directoryInfo.GetFiles("*" + FileExtension)
				orderby t.LastWriteTime descending
				select t).ToArray();
			if (array.Length != 0)
			{
				FileInfo[] array2 = array;
				for (int j = 0; j < array2.Length; j++)
				{
					FileInfo fileInfo = array2[j];
					TextCleaner item = new TextCleaner(ref options);
					// FullName gives the absolute path, matching what the string-based listings
					// pass to ReadTemplate.
					item.ReadTemplate(fileInfo.FullName);
					arrayList.Add(item.Settings);
				}
			}
			else
			{
				ReportNoFiles(options);
			}
			return arrayList;
		}
		return new ArrayList();
	}

	/// <summary>
	/// Checks for a template by bare name, building the path the same way as BuildFilePath, so the
	/// same separator rule applies.
	/// </summary>
	public bool FileExists(string name)
	{
		return File.Exists(CurrentDirectory + name + FileExtension);
	}

	/// <summary>
	/// Copies each existing source file into the working folder under a unique template name and
	/// returns the destination of the last file copied, or an empty string if none was copied.
	/// </summary>
	public string CopyFiles(string[] files, CleanupOptions options)
	{
		// Collects the copied file names, one per line, for the summary message.
		string message = "";
		string destination = "";
		int copied = 0;
		// Tracks whether a name has been added yet, so the newline goes between names and never
		// before the first.
		bool first = true;
		string[] array = files;
		int index = 0;
		while (true)
		{
			// After the last file: one copy shows the singular message, more than one shows the
			// plural message, and zero shows nothing.
			if (index >= array.Length)
			{
				if (copied == 1)
				{
					MessageHelper.ShowMessage(message + StringResolver3.GetResourceString(111788), TextUtilities.ProgramTitle, options);
				}
				if (copied > 1)
				{
					MessageHelper.ShowMessage(message + Resources.CmnFrm_CopyFiles_multiple, TextUtilities.ProgramTitle, options);
				}
				break;
			}
			string source = array[index];
			// A missing source gets its own error message and the loop goes on to the next file,
			// so one bad path does not stop the batch.
			if (File.Exists(source))
			{
				if (!first)
				{
					message += Environment.NewLine;
				}
				// The destination always takes FileExtension whatever the source's extension; for
				// "C:\in\a.txt" it becomes CurrentDirectory + "a" + FileExtension, or "a 1", "a 2"
				// and so on if that name is taken.
				destination = GetUniqueFileName(source);
				// Exceptions from File.Copy are not caught here, so an IO failure ends the loop
				// and no summary message is shown.
				File.Copy(source, destination);
				message += Path.GetFileName(destination);
				copied++;
				first = false;
			}
			else
			{
				MessageHelper.ShowMessage(source + Resources.CmnFrm_CopyFiles_file_doesnt_exist, TextUtilities.ErrorTitle, options);
			}
			index++;
		}
		return destination;
	}

	/// <summary>
	/// Picks the first free template path built from the file's base name: first the plain name,
	/// then the name plus " 1", " 2" and so on, until no file exists at that path.
	/// </summary>
	public string GetUniqueFileName(string fileName)
	{
		string path = BuildFilePath(Path.GetFileNameWithoutExtension(fileName));
		int i = 1;
		while (File.Exists(path))
		{
			// The counter is appended after a space to the original base name each time, not to
			// the previous candidate, so names grow as "a 1", "a 2" rather than "a 1 2".
			path = BuildFilePath(Path.GetFileNameWithoutExtension(fileName) + " " + i);
			i++;
		}
		return path;
	}

	/// <summary>
	/// Returns the text from the first "BusinessFunction!" (any case) through the first closing
	/// brace after it, braces included, or an empty string if either is absent. For "x
	/// BusinessFunction! f() { y } z" the result is "BusinessFunction! f() { y }".
	/// </summary>
	public static string ExtractMarkedSection(string text)
	{
		Match match = Regex.Match(text, "BusinessFunction!", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		if (!match.Success)
		{
			return string.Empty;
		}
		int index = match.Index;
		// The search starts at the marker's index, so a brace before the marker is never chosen;
		// nested braces are not counted, and the first "}" ends the section.
		Match endMatch = new Regex("}", RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(text, index);
		if (!endMatch.Success)
		{
			return string.Empty;
		}
		int endPosition = endMatch.Index;
		// The brace search starts at the marker, whose first character is not a brace, so a match
		// always lies after index; the check keeps Substring from getting a negative length.
		if (endPosition > 0 && endPosition > index)
		{
			// Length covers the marker through the brace: (endPosition - index) characters plus
			// the brace itself.
			return text.Substring(index, endPosition - index + endMatch.Length);
		}
		return string.Empty;
	}

	/// <summary>
	/// Inserts or rewrites a named header right after the first "BusinessFunction!" marker,
	/// choosing among three forms by how the following text begins; text without the marker is
	/// returned unchanged.
	/// </summary>
	public static string ReplaceGeneratedSection(string text, string name)
	{
		Match match = Regex.Match(text, "BusinessFunction!", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		if (!match.Success)
		{
			return text;
		}
		int index = match.Index;
		// Remainder is everything after the marker with leading whitespace removed, so the checks
		// below look at the first real token.
		string remainder = text.Substring(index + match.Length, text.Length - (index + match.Length)).TrimStart();
		// Head is the text up to the start of the trimmed remainder, so it keeps the marker and
		// any whitespace that followed it and nothing before the marker is changed.
		string head = text.Substring(0, text.Length - remainder.Length);
		// StartsWith here is case-sensitive, unlike the case-insensitive Regex.Replace calls
		// below, so "Final" does not take this branch.
		if (remainder.StartsWith("final") || remainder.StartsWith("async"))
		{
			// Regex.Replace rewrites every match in the remainder, not just the first, so a
			// pattern that appears later in the text is changed too.
			remainder = Regex.Replace(remainder, StringResolver3.GetResourceString(112053), StringResolver3.GetResourceString(112219) + name, RegexOptions.IgnoreCase);
		}
		else if (remainder.StartsWith(StringResolver3.GetResourceString(112231)))
		{
			// The matched prefix is replaced with a header carrying the name; as above, all
			// matches in the remainder are replaced.
			remainder = Regex.Replace(remainder, StringResolver3.GetResourceString(112231), StringResolver3.GetResourceString(112219) + name + StringResolver3.GetResourceString(112226), RegexOptions.IgnoreCase);
		}
		else
		{
			// Without a recognised prefix, a full header line with the name is put in front of the
			// remainder, separated by Environment.NewLine.
			remainder = StringResolver3.GetResourceString(112219) + name + StringResolver3.GetResourceString(112226) + Environment.NewLine + remainder;
		}
		return head + remainder;
	}

	/// <summary>
	/// True only when both the marker-call fragment and the method-signature fragment appear
	/// somewhere in the text; the checks are plain substring tests, so their order and position in
	/// the text do not matter.
	/// </summary>
	public static bool ContainsGeneratedMarker(string text)
	{
		if (text.Contains("@#) CanChange(BusinessFunction!"))
		{
			if (text.Contains("public static MakeResult Changemake"))
			{
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Returns the text between the first and second single quotes, after swapping one resource
	/// token for another before the split and swapping it for a third value after. For "a = 'b' c"
	/// the split gives ["a = ", "b", " c"] and the result is "b".
	/// </summary>
	public static string ExtractSettingValue(string text)
	{
		// This swap runs before splitting on quotes, so any quote inside the replaced token does
		// not become a split point.
		text = text.Replace(Resources.Odoo_SourceCode_Post_read, Resources.Odoo_SourceCode_Pre_read);
		string[] array = text.Split('\'');
		// More than two parts means at least two quotes; a lone quote gives exactly two parts and
		// returns an empty string, as does text with no quote.
		if (array.Length > 2)
		{
			return array[1].Replace(Resources.Odoo_SourceCode_Pre_read, StringResolver3.GetResourceString(112144));
		}
		return string.Empty;
	}

	/// <summary>
	/// Turns a bool into one of two resource strings, true to the first and false to the second.
	/// </summary>
	public static string BoolToString(bool value)
	{
		if (value)
		{
			return Resources.CreateScheduledTasksForm_CreateScheduledTasksForm_Y;
		}
		return Resources.CreateScheduledTasksForm_CreateScheduledTasksForm_N;
	}
}
