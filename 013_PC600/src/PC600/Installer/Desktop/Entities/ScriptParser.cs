/*
 * All parsing happens in the constructor, so malformed XML throws from there. A constructed parser
 * therefore holds the complete step list. Each step's Execute takes a device service and an
 * address.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace PC600.Installer.Desktop.Entities
{
    /// <summary>
    /// Reads UpdateScript.xml: steps in document order, each an &lt;Execute file="" args=""/&gt;
    /// or a &lt;Database target="" password=""&gt;SQL&lt;/Database&gt;.
    /// </summary>
    public class ScriptParser
    {
        public ScriptParser(string scriptText)
        {
            Steps = new List<ScriptStep>();
            // Only the root's direct children are read, in document order. Elements with any other
            // name are skipped without error.
            foreach (var e in XDocument.Parse(scriptText).Root.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "Execute":
                        // A missing attribute casts to null instead of throwing, and that null
                        // FileName then surfaces as an error message from Execute.
                        Steps.Add(new ExecuteStep((string)e.Attribute("file"), (string)e.Attribute("args")));
                        break;
                    case "Database":
                        // e.Value joins all text inside the element, so the SQL is that text with
                        // its surrounding whitespace trimmed.
                        Steps.Add(new DatabaseStep
                        {
                            TargetDatabase = (string)e.Attribute("target"),
                            DatabasePassword = (string)e.Attribute("password"),
                            SqlStatement = e.Value.Trim()
                        });
                        break;
                }
            }
        }

        public List<ScriptStep> Steps { get; private set; }
    }

    public abstract class ScriptStep
    {
        public bool ErrorState { get; protected set; }
        public string ErrorMessage { get; protected set; }

        public abstract void Execute(IDeviceService device, string address);
    }
}
