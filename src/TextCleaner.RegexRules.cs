/*
 * Applies rule-driven regular-expression rewrites to text. Each method receives one rule string,
 * strips its carriage returns and splits it on a separator character read from EmbeddedTables. It
 * then checks the field count, reads its values from the odd indices, decodes them with
 * DecodeQuotes and DecodeEscapes, and runs Regex.Replace with options from RegexOptionsProvider. A
 * malformed rule or a caught regex error is reported through MessageHelper with errorLog, and the
 * text is returned unchanged. The two evaluator variants pass their inner find, replacement and
 * limit through instance fields, so those fields must be set before the outer Replace runs.
 */
using System;

public partial class TextCleaner
{
    /// <summary>
    /// Reads the pattern from field 1, the suffix from field 3 and the replacement from field 5. It
    /// then matches a double quote that follows a letter, the pattern plus suffix between word
    /// boundaries, and a closing double quote. Example: pattern "s", empty suffix and replacement
    /// "s" turn cat"s" into cat's'.
    /// </summary>
    private string ApplyWholeWordReplace(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        // Seven fields give values at indices 1, 3 and 5; this method never reads the even
        // indices.
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 7)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text mixed:", this.settings.Title, " the fields number must equal 7, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = strArrays[1];
        // The pattern is spliced into the regex unescaped, so only letters, digits, colon,
        // underscore, hyphen, pipe and whitespace are let through, and a pipe acts as alternation
        // inside the group. The suffix has no such check and goes in as raw regex text.
        if (!this.IsValidEntry(pattern))
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text mixed:", this.settings.Title, " kindly check case ", pattern), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string suffix = strArrays[3];
        // Quotes are decoded before escapes, and every rule method that decodes escapes keeps this
        // order.
        string replacement = this.DecodeQuotes(strArrays[5]);
        replacement = DecodeEscapes(replacement);
        text = System.Text.RegularExpressions.Regex.Replace(text, string.Concat(new string[] { "(?<=[A-Za-z])\"\\b(", pattern, ")", suffix, "\\b\"" }), string.Concat("'", replacement, "'"), RegexOptionsProvider.GetOptions(this));
        return text;
    }

    /// <summary>
    /// Keeps the pattern through $1 and swaps only the suffix after it for the replacement, and
    /// only where a letter comes before the pattern. Example: pattern "ing", suffix "s" and an
    /// empty replacement turn "kings" into "king".
    /// </summary>
    private string ApplyWordPrefixReplace(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 7)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text space:", this.settings.Title, " the fields number must equal 7, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = strArrays[1];
        if (!this.IsValidEntry(pattern))
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text space:", this.settings.Title, " kindly check case ", pattern), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string suffix = strArrays[3];
        string replacement = this.DecodeQuotes(strArrays[5]);
        replacement = DecodeEscapes(replacement);
        text = System.Text.RegularExpressions.Regex.Replace(text, string.Concat(new string[] { "(?<=[A-Za-z])(", pattern, ")", suffix, "" }), string.Concat("$1", replacement), RegexOptionsProvider.GetOptions(this));
        return text;
    }

    /// <summary>
    /// Matches the pattern at a word start, optional spaces, then the suffix wrapped as
    /// "(_suffix_)". It replaces all of that with the captured pattern, a space and the
    /// replacement. Example: pattern "read", suffix "1" and replacement "red" turn "read (_1_)"
    /// into "read red".
    /// </summary>
    private string ApplyWordReplaceWithAlternates(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 7)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text phonetic clear:", this.settings.Title, " the fields number must equal 7, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = strArrays[1];
        if (!this.IsValidEntry(pattern))
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text phonetic clear:", this.settings.Title, " kindly check case ", pattern), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string suffix = strArrays[3];
        string replacement = this.DecodeQuotes(strArrays[5]);
        replacement = DecodeEscapes(replacement);
        text = System.Text.RegularExpressions.Regex.Replace(text, string.Concat(new string[] { "(\\b", pattern, ")\\x20*\\(_", suffix, "_\\)" }), string.Concat("$1 ", replacement), RegexOptionsProvider.GetOptions(this));
        // This second pass has the same shape but needs one of ™, ➢ or † right after the closing
        // parenthesis, so that mark is part of the match.
        text = System.Text.RegularExpressions.Regex.Replace(text, string.Concat(new string[] { "(\\b", pattern, ")\\x20*\\(_", suffix, "_\\)[™➢†]" }), string.Concat("$1 ", replacement), RegexOptionsProvider.GetOptions(this));
        return text;
    }

    /// <summary>
    /// Takes a three-field rule whose field 1, after quote decoding, is a raw regex. Every match is
    /// deleted.
    /// </summary>
    private string RemoveMatches(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 3)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text and retrive full match :", this.settings.Title, " the fields number must equal 3, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = this.DecodeQuotes(strArrays[1]);
        try
        {
            // If Replace throws, text keeps the value it had before the call, so the caller gets
            // the input back along with a message.
            text = System.Text.RegularExpressions.Regex.Replace(text, pattern, "", RegexOptionsProvider.GetOptions(this));
        }
        catch (Exception exception)
        {
            MessageHelper.ShowMessage(string.Concat("Unable to remove text:", exception.Message), "Remove", this.errorLog);
        }
        return text;
    }

    /// <summary>
    /// The replacement is handed straight to Regex.Replace, so group references such as $1 in field
    /// 3 are expanded.
    /// </summary>
    private string ApplyPatternReplace(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 5)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text(Replacement):", this.settings.Title, " the fields number must equal 5, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = this.DecodeQuotes(strArrays[1]);
        string replacement = this.DecodeQuotes(strArrays[3]);
        replacement = DecodeEscapes(replacement);
        try
        {
            text = System.Text.RegularExpressions.Regex.Replace(text, pattern, replacement, RegexOptionsProvider.GetOptions(this));
        }
        catch (Exception exception)
        {
            MessageHelper.ShowMessage(string.Concat("Modification Exception: ", exception.Message), "Replacement", this.errorLog);
        }
        return text;
    }

    /// <summary>
    /// Field 5 holds the maximum number of replacements, counted from the start of the text.
    /// Example: pattern "a", replacement "b" and count 2 turn "a a a" into "b b a", and a count of
    /// -1 replaces every match.
    /// </summary>
    private string ApplyPatternReplaceWithCount(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 7)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text(Replacement Limit):", this.settings.Title, " the fields number must equal 7, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = this.DecodeQuotes(strArrays[1]);
        string replacement = this.DecodeQuotes(strArrays[3]);
        replacement = DecodeEscapes(replacement);
        try
        {
            // Parsing sits inside the try block, so a non-numeric count is reported instead of
            // thrown.
            int count = Convert.ToInt32(strArrays[5]);
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, RegexOptionsProvider.GetOptions(this));
            text = regex.Replace(text, replacement, count);
        }
        catch (Exception exception)
        {
            MessageHelper.ShowMessage(string.Concat("Unable to modify text:", exception.Message), "Replacement Limit", this.errorLog);
        }
        return text;
    }

    /// <summary>
    /// Runs once for each outer match and reruns innerFind over that match's text alone. The result
    /// becomes the text that stands in place of the match.
    /// </summary>
    private string EvaluateMatchReplacement(System.Text.RegularExpressions.Match match)
    {
        return System.Text.RegularExpressions.Regex.Replace(match.Value, this.innerFind, this.innerReplacement, RegexOptionsProvider.GetOptions(this));
    }

    /// <summary>
    /// Uses the outer pattern (field 1) only to pick regions. The inner find (field 3) and inner
    /// replacement (field 5) are applied inside each region, and text outside the regions is left
    /// alone. Example: outer "\(.*?\)", inner "a" and replacement "b" turn "a (a)" into "a (b)".
    /// </summary>
    private string ApplyEvaluatorReplace(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 7)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text for context:", this.settings.Title, " the fields number must equal 7, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = this.DecodeQuotes(strArrays[1]);
        // The inner values are stored in fields because the evaluator delegate takes only the
        // Match.
        this.innerFind = this.DecodeQuotes(strArrays[3]);
        this.innerReplacement = this.DecodeQuotes(strArrays[5]);
        this.innerReplacement = DecodeEscapes(this.innerReplacement);
        try
        {
            System.Text.RegularExpressions.MatchEvaluator evaluator = new System.Text.RegularExpressions.MatchEvaluator(this.EvaluateMatchReplacement);
            text = System.Text.RegularExpressions.Regex.Replace(text, pattern, evaluator, RegexOptionsProvider.GetOptions(this));
        }
        catch (Exception exception)
        {
            MessageHelper.ShowMessage(string.Concat("Unable to preserve exp:", exception.Message), "preserve case", this.errorLog);
        }
        return text;
    }

    /// <summary>
    /// Builds the inner Regex anew for each outer match. The limit is therefore counted within each
    /// match, not across the whole text.
    /// </summary>
    private string EvaluateMatchWithLimit(System.Text.RegularExpressions.Match match)
    {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(this.innerFind, RegexOptionsProvider.GetOptions(this));
        return regex.Replace(match.Value, this.innerReplacement, this.replaceLimit);
    }

    /// <summary>
    /// Nine fields give the outer pattern (1), inner find (3), inner replacement (5) and per-match
    /// limit (7). Example: outer "\w+", inner "o", replacement "0" and limit 1 turn "foo boo" into
    /// "f0o b0o".
    /// </summary>
    private string ApplyEvaluatorReplaceWithLimit(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 9)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text(AspLimit):", this.settings.Title, " the fields number must equal 9, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = this.DecodeQuotes(strArrays[1]);
        this.innerFind = this.DecodeQuotes(strArrays[3]);
        this.innerReplacement = this.DecodeQuotes(strArrays[5]);
        this.innerReplacement = DecodeEscapes(this.innerReplacement);
        try
        {
            this.replaceLimit = Convert.ToInt32(strArrays[7]);
            System.Text.RegularExpressions.MatchEvaluator evaluator = new System.Text.RegularExpressions.MatchEvaluator(this.EvaluateMatchWithLimit);
            text = System.Text.RegularExpressions.Regex.Replace(text, pattern, evaluator, RegexOptionsProvider.GetOptions(this));
        }
        catch (Exception exception)
        {
            MessageHelper.ShowMessage(string.Concat("Unable to modify text:", exception.Message), "Modify", this.errorLog);
        }
        return text;
    }

    /// <summary>
    /// Replaces ↔ markers near ┼-delimited entries with a space. The term is passed through
    /// Regex.Escape so it matches literally. An asterisk, and in the first branch a digit, stops
    /// the 140-character reach.
    /// </summary>
    private string ApplyEscapedReplace(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 5)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify text like/contain:", this.settings.Title, " the fields number must equal 5, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = strArrays[1];
        if (!this.IsValidEntry(pattern))
        {
            MessageHelper.ShowMessage(string.Concat("invalid expression in rule: ", pattern), TextUtilities.ErrorTitle, this.errorLog);
            return text;
        }
        string term = this.DecodeQuotes(strArrays[3]);
        term = DecodeEscapes(term);
        // The first and third branches replace only the ↔ itself. The middle branch also contains
        // the run between ┼term┼ and the ↔, so that whole run collapses to one space.
        text = System.Text.RegularExpressions.Regex.Replace(text, string.Concat(new string[] { "↔(?=[^\\*\\d]{1,140}┼", pattern, "┼)|(?<=┼", System.Text.RegularExpressions.Regex.Escape(term), "┼)[^\\*]{1,140}↔|(?<=┼", pattern, "┼[^\\*]{1,140})↔" }), " ", RegexOptionsProvider.GetOptions(this));
        return text;
    }

    /// <summary>
    /// Wraps the literal term in "{@" and "@}" around the replacement from field 5. It does so only
    /// where ┼ and the pattern follow the term directly, and only where a run of 1 to 140
    /// non-asterisk, non-digit characters followed by ┼pattern┼ cannot be found from the term's
    /// start.
    /// </summary>
    private string ApplyEscapedGroupReplace(string text, string rule)
    {
        rule = this.RemoveCarriageReturns(rule);
        string[] strArrays = rule.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
        if (strArrays.Length != 7)
        {
            MessageHelper.ShowMessage(string.Concat("detected errors in modify exact match replacement:", this.settings.Title, " the fields number must equal 7, kindly check case ", rule), TextUtilities.WarningTitle, this.errorLog);
            return text;
        }
        string pattern = strArrays[1];
        if (!this.IsValidEntry(pattern))
        {
            MessageHelper.ShowMessage(string.Concat("invalid expression in rule: ", pattern), TextUtilities.ErrorTitle, this.errorLog);
            return text;
        }
        string term = this.DecodeQuotes(strArrays[3]);
        term = DecodeEscapes(term);
        string replacement = this.DecodeQuotes(strArrays[5]);
        replacement = DecodeEscapes(replacement);
        text = System.Text.RegularExpressions.Regex.Replace(text, string.Concat(new string[] { "(?![^\\*\\d]{1,140}┼", pattern, "┼)", System.Text.RegularExpressions.Regex.Escape(term), "(?=┼", pattern, ")" }), string.Concat("{@", replacement, "@}"), RegexOptionsProvider.GetOptions(this));
        return text;
    }

    /// <summary>
    /// Accepts only strings of 1 to 300 characters drawn from the listed set, so an empty string
    /// fails.
    /// </summary>
    private bool IsValidEntry(string text)
    {
        System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(text, "^[a-zA-Z0-9:_\\-|\\s]{1,300}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (!match.Success)
        {
            return false;
        }
        // The length check catches the case where $ matches before a final newline. Example: 300
        // allowed characters plus a trailing newline give a 300-character match against a
        // 301-character input, so the entry is rejected.
        return match.Value.Length == text.Length;
    }
}
