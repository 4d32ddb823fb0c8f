/*
 * Looks up the game's display texts by key in one table per language. The language is read from
 * PlayerPrefs on every lookup, so a call to setLanguage shows at the next getString with nothing
 * to reload. There are two tables, english and spanish, and they hold the same keys.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in english and spanish. The choice is kept in PlayerPrefs "language".
/// </summary>
public static class language {

	/// <summary>
	/// The outer key is the language name and the inner key is the text's key.
	/// </summary>
	static readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>> {
		{ "english", new Dictionary<string, string> {
			{ "backButton", "Back" },
			{ "upgradesButton", "Upgrades" },
			{ "playAgainButton", "Play again" },
			{ "SceneSelectorTitle", "Select map" },
			{ "SummaryTitle", "Summary" },
			{ "ActionDetailsTitle", "This round" },
			{ "GlobalDetailsTitle", "All rounds" },
			{ "KillsTitle", "Kills" },
			{ "HeadShotsTitle", "Head shots" },
			{ "LevelTitle", "Level" },
			{ "TotalTitle", "Total" },
			{ "SceneMaxLevelTitle", "Best level" },
			{ "TotalExpTitle", "Total experience" },
			{ "loadingstr0", "Aim for the head: a head shot kills at once." },
			{ "loadingstr1", "Zombies start running after a while." },
			{ "loadingstr2", "Spend your experience on upgrades." },
			{ "loadingstr3", "Step back before a zombie strikes." },
			{ "loadingstr100", "Zombies in the rain hit hard up close." },
			{ "loadingstr200", "Shoot the zombies into the basket." },
			{ "OptionsTitle", "Options" },
			{ "LanguageTitle", "Language" },
			{ "QualityTitle", "Quality" },
		} },
		{ "spanish", new Dictionary<string, string> {
			{ "backButton", "Volver" },
			{ "upgradesButton", "Mejoras" },
			{ "playAgainButton", "Jugar otra vez" },
			{ "SceneSelectorTitle", "Elige mapa" },
			{ "SummaryTitle", "Resumen" },
			{ "ActionDetailsTitle", "Esta ronda" },
			{ "GlobalDetailsTitle", "Todas las rondas" },
			{ "KillsTitle", "Muertes" },
			{ "HeadShotsTitle", "Tiros a la cabeza" },
			{ "LevelTitle", "Nivel" },
			{ "TotalTitle", "Total" },
			{ "SceneMaxLevelTitle", "Mejor nivel" },
			{ "TotalExpTitle", "Experiencia total" },
			{ "loadingstr0", "Apunta a la cabeza: un tiro a la cabeza mata al instante." },
			{ "loadingstr1", "Los zombis echan a correr al rato." },
			{ "loadingstr2", "Gasta tu experiencia en mejoras." },
			{ "loadingstr3", "Retrocede antes de que un zombi golpee." },
			{ "loadingstr100", "Los zombis de la lluvia pegan fuerte de cerca." },
			{ "loadingstr200", "Dispara a los zombis hacia la canasta." },
			{ "OptionsTitle", "Opciones" },
			{ "LanguageTitle", "Idioma" },
			{ "QualityTitle", "Calidad" },
		} },
	};

	public static string currLanguage {
		// With no stored choice this returns english.
		get { return PlayerPrefs.GetString ("language", "english"); }
	}

	public static void setLanguage (string newLanguage) {
		// Any string is accepted and saved at once. A name outside the table makes every later
		// getString throw KeyNotFoundException.
		PlayerPrefs.SetString ("language", newLanguage);
		PlayerPrefs.Save ();
	}

	public static string getString (string key) {
		// These are two dictionary lookups with no fallback, so an unknown key throws
		// KeyNotFoundException. For example, with "spanish" stored, getString("backButton") gives
		// "Volver".
		return texts [currLanguage] [key];
	}
}
