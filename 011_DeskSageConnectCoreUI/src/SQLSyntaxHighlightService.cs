using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace Desk.SageConnect.Core.UI
{
    public class SQLSyntaxHighlightService : ISyntaxHighlightService
    {
        private readonly Document document;

        /// <summary>
        /// A doubled quote counts as part of the string, so 'it''s' is one match.
        /// </summary>
        private Regex _quotedString = new Regex("'([^']|'')*'");
        private Regex _commentedString = new Regex(@"(/\*[^*]*\*+([^*/][^*]*\*+)*/)");
        private Regex _keywordsB;
        private Regex _keywordsG;
        private Regex _keywordsS;
        private Regex _keywordsP;

        public SQLSyntaxHighlightService(Document document) :
            this(document, null)
        {
        }

        /// <summary>
        /// A null or empty special list leaves _keywordsS null, and ParseTokens then skips that
        /// pass.
        /// </summary>
        public SQLSyntaxHighlightService(Document document, string[] special)
        {
            this.document = document;

            var keywordsBlue = new string[] {
                                "INSERT", "SELECT", "CREATE", "TABLE", "USE", "IDENTITY", "ON", "OFF", "IF", "DISTINCT",
                                "DELETE", "WITH", "SET", "GO", "DECLARE", "EXECUTE", "NVARCHAR", "FROM", "INTO",
                                "VALUES", "WHERE", "CASE", "WHEN", "THEN","END","float","numeric", "decimal", "money", "ORDER", "BY", 
                                "TRUNCATE","GROUP", "HAVING", "date", "smallint", "int", "varchar", "BEGIN","AS","ELSE", "bit","bigint", "date", "datetime", "ASC","DESC",
                                "UNION", "TOP"
            };

            var keywordsGray = new string[] {
                                "NULL", "AND", "OR", "LEFT", "RIGHT", "NOT", "IS", @"\+", "-", "*", @"\/",
                                @"\.","JOIN","IN", @"\$database", "(", ")","INNER","FULL"
            };

            var keywordsDarkYellow = new string[] {
                                "REPLICATE", "ISNULL", "NULLIF", "CHECKSUM", "UPDATE", "@@ROWCOUNT", "SUM", "MAX", "MIN", 
                                "COUNT","DATEADD","GETDATE","YEAR","MONTH","DAY","CONVERT","UPPER","LOWER","NEWID","CAST","CHAR",
                                "CONCAT","PARSENAME","REPLACE", "ABS", "SUBSTRING"
            };

            // Each word is escaped and the list is wrapped in word boundaries; no IgnoreCase
            // option is given, so case must match as listed, for example SELECT but not select.
            _keywordsB = new Regex(
                "\\b(" + string.Join("|", keywordsBlue.Select(w => Regex.Escape(w))) + ")\\b");
            _keywordsG = new Regex(
                "\\b(" + string.Join("|", keywordsGray.Select(w => Regex.Escape(w))) + ")\\b");
            _keywordsP = new Regex(
                "\\b(" + string.Join("|", keywordsDarkYellow.Select(w => Regex.Escape(w))) + ")\\b");

            if (special != null && special.Any())
            {
                // A leading '$' is trimmed from each special word before escaping, so the pattern
                // matches the word after it.
                _keywordsS = new Regex(
                   "\\b(" + string.Join("|", special.Select(w => Regex.Escape(w.TrimStart('$')))) + ")\\b");
            }
        }

        #region ISyntaxHighlightService

        /// <summary>
        /// Both entry points do the same full re-parse of the whole document.
        /// </summary>
        public void ForceExecute()
        {
            Execute();
        }

        public void Execute()
        {
            List<SyntaxHighlightToken> tokens = ParseTokens();

            document.ApplySyntaxHighlight(tokens);
        }

        #endregion

        #region Privates

        private List<SyntaxHighlightToken> ParseTokens()
        {
            var tokens = new List<SyntaxHighlightToken>();

            // Strings are collected first, so every later pass, which rejects overlapping ranges,
            // leaves their contents uncoloured.
            DocumentRange[] rangesQuoted = document.FindAll(_quotedString);
            for (int i = 0; i < rangesQuoted.Length; i++)
            {
                tokens.Add(CreateToken(rangesQuoted[i].Start.ToInt(), rangesQuoted[i].End.ToInt(), DXSkinColors.IconColors.Red));
            }

            DocumentRange[] rangesKeywordsB = document.FindAll(_keywordsB);
            for (int i = 0; i < rangesKeywordsB.Length; i++)
            {
                // Do not highlight keywords in quoted strings
                if (!IsRangeInTokens(rangesKeywordsB[i], tokens))
                {
                    tokens.Add(CreateToken(rangesKeywordsB[i].Start.ToInt(), rangesKeywordsB[i].End.ToInt(), DXSkinColors.IconColors.Blue));
                }
            }

            // The overlap check also runs against tokens from earlier keyword passes, so a range
            // already coloured blue is not recoloured gray.
            DocumentRange[] rangesKeywordsG = document.FindAll(_keywordsG);
            for (int i = 0; i < rangesKeywordsG.Length; i++)
            {
                // Do not highlight keywords in quoted strings
                if (!IsRangeInTokens(rangesKeywordsG[i], tokens))
                {
                    tokens.Add(CreateToken(rangesKeywordsG[i].Start.ToInt(), rangesKeywordsG[i].End.ToInt(), DXSkinColors.ForeColors.DisabledText));
                }
            }

            DocumentRange[] rangesKeywordsP = document.FindAll(_keywordsP);
            for (int i = 0; i < rangesKeywordsP.Length; i++)
            {
                // Do not highlight keywords in quoted strings
                if (!IsRangeInTokens(rangesKeywordsP[i], tokens))
                {
                    tokens.Add(CreateToken(rangesKeywordsP[i].Start.ToInt(), rangesKeywordsP[i].End.ToInt(), DXSkinColors.ForeColors.Hyperlink));
                }
            }

            if (_keywordsS != null)
            {
                DocumentRange[] rangesKeywordsS = document.FindAll(_keywordsS);
                for (int i = 0; i < rangesKeywordsS.Length; i++)
                {
                    // Do not highlight keywords in quoted strings
                    if (!IsRangeInTokens(rangesKeywordsS[i], tokens))
                    {
                        // The token starts one character before the match so that the character in
                        // front of the word, which for a '$'-prefixed entry is the trimmed '$', is
                        // coloured too.
                        tokens.Add(CreateToken(rangesKeywordsS[i].Start.ToInt() - 1, rangesKeywordsS[i].End.ToInt(), Color.PeachPuff));
                    }
                }
            }

            DocumentRange[] rangesCommented = document.FindAll(_commentedString);
            for (int i = 0; i < rangesCommented.Length; i++)
            {
                // Skip comments that overlap already highlighted tokens
                if (!IsRangeInTokens(rangesCommented[i], tokens))
                {
                    tokens.Add(CreateToken(rangesCommented[i].Start.ToInt(), rangesCommented[i].End.ToInt(), DXSkinColors.IconColors.Green));
                }
            }

            // The passes append tokens grouped by pass, not in text order, and
            // CombineWithPlainTextTokens needs them in ascending start order.
            tokens.Sort(new SyntaxHighlightTokenComparer());

            tokens = CombineWithPlainTextTokens(tokens);

            return tokens;
        }

        /// <summary>
        /// Example: in a document spanning 0 to 20 with tokens [2,6) and [10,14), the result is
        /// black [0,2), [2,6), black [6,10), [10,14) and black [14,20).
        /// </summary>
        private List<SyntaxHighlightToken> CombineWithPlainTextTokens(List<SyntaxHighlightToken> tokens)
        {
            // Capacity allows for one gap token around each token plus the leading one.
            var combined = new List<SyntaxHighlightToken>(tokens.Count * 2 + 1);

            int docStart = document.Range.Start.ToInt();
            int docEnd = document.Range.End.ToInt();

            if (tokens.Count == 0)
            {
                // No tokens at all -- add one token for entire document
                combined.Add(CreateToken(docStart, docEnd, Color.Black));
                return combined;
            }

            var token = tokens[0];
            if (docStart < token.Start)
            {
                combined.Add(CreateToken(docStart, token.Start, Color.Black));
            }
            combined.Add(token);

            // Despite their names, prevToken is the current token and nextToken is the one before
            // it, so a gap is filled from the earlier token's end to the current token's start.
            for (int i = 1; i < tokens.Count; i++)
            {
                var prevToken = tokens[i];
                var nextToken = tokens[i - 1];
                if (nextToken.End != prevToken.Start)
                {
                    // Create "plaintext" token in the gap between tokens
                    combined.Add(CreateToken(nextToken.End, prevToken.Start, Color.Black));
                }
                combined.Add(prevToken);
            }

            // Fills any uncovered text after the last token.
            token = tokens[tokens.Count - 1];
            if (docEnd > token.End)
            {
                combined.Add(CreateToken(token.End, docEnd, Color.Black));
            }

            return combined;
        }

        /// <summary>
        /// Converts an end offset to a length; for example, start 10 and end 14 give a token of
        /// length 4.
        /// </summary>
        private SyntaxHighlightToken CreateToken(int start, int end, Color foreColor)
        {
            return new SyntaxHighlightToken(start, end - start,
                new SyntaxHighlightProperties() { ForeColor = foreColor });
        }

        private bool IsRangeInTokens(DocumentRange range, List<SyntaxHighlightToken> tokens)
        {
            return tokens.Any(t => IsIntersect(range, t));
        }

        /// <summary>
        /// Treats the range as [start, end) and reports an overlap if its first or last character
        /// lies inside the token, or if it encloses the token. For example, [5,9) against [8,12)
        /// gives true because 8 is inside, while [2,6) against [6,10) gives false, so adjacent
        /// ranges do not intersect.
        /// </summary>
        private bool IsIntersect(DocumentRange range, SyntaxHighlightToken token)
        {
            var startRange = range.Start.ToInt();
            if (startRange >= token.Start && startRange < token.End)
            {
                return true;
            }
            var endRange = range.End.ToInt() - 1;
            if (endRange >= token.Start && endRange < token.End)
            {
                return true;
            }

            if (startRange < token.Start && endRange >= token.End)
            {
                return true;
            }

            return false;
        }

        #endregion

    }

    public class SyntaxHighlightTokenComparer : IComparer<SyntaxHighlightToken>
    {
        public int Compare(SyntaxHighlightToken x, SyntaxHighlightToken y)
        {
            // Offsets are non-negative document positions, so the subtraction yields the ascending
            // start order without overflow.
            return x.Start - y.Start;
        }
    }
}
