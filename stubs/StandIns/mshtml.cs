// Stand-in for Internet Explorer's HTML document (mshtml.IHTMLDocument2), which needs COM and does not
// exist under Mono. A page is read from its file: a .txt file is shown as it is, an .htm or .html file
// as its visible text. body.innerText is that text, body.innerHTML the markup, and setting innerHTML
// replaces the content; <span> background colours are kept per character for the viewer to show.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLElement
	{
		string innerText { get; set; }
		string innerHTML { get; set; }
	}

	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
	}

	public class HTMLDocument : IHTMLDocument2, IHTMLElement
	{
		string html;
		/// <summary>The visible text and each character's background colour (Color.Empty for none).</summary>
		internal string text = "";
		internal Color[] colors = new Color[0];
		public event EventHandler Changed;

		public HTMLDocument(string path)
		{
			string content = File.Exists(path) ? File.ReadAllText(path, Encoding.Default) : "";
			if (path.ToLower().EndsWith(".txt"))
				content = "<PRE>" + WebUtility.HtmlEncode(content) + "</PRE>";
			Parse(content);
		}

		public IHTMLElement body { get { return this; } }

		public string innerText
		{
			get { return text; }
			set { innerHTML = "<PRE>" + WebUtility.HtmlEncode(value) + "</PRE>"; }
		}

		public string innerHTML
		{
			get { return html; }
			set
			{
				Parse(value);
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}
		}

		static readonly Regex token = new Regex(@"<!--.*?-->|<(/?)(\w+)([^>]*)>|[^<]+|<", RegexOptions.Singleline);
		static readonly Regex background = new Regex(@"background(?:-color)?\s*:\s*([#\w]+)", RegexOptions.IgnoreCase);

		void Parse(string markup)
		{
			html = markup;
			StringBuilder sb = new StringBuilder();
			List<Color> cols = new List<Color>();
			Stack<Color> spans = new Stack<Color>();
			int pre = 0;
			string skip = null;
			foreach (Match m in token.Matches(markup))
			{
				string tag = m.Groups[2].Value.ToLower();
				bool closing = m.Groups[1].Value == "/";
				if (skip != null)
				{
					if (closing && tag == skip)
						skip = null;
					continue;
				}
				string piece = "";
				if (tag == "")
				{
					if (m.Value.StartsWith("<!--"))
						continue;
					piece = WebUtility.HtmlDecode(m.Value);
					if (pre == 0)
					{
						piece = Regex.Replace(piece, @"\s+", " ");
						if (piece.StartsWith(" ") && (sb.Length == 0 || char.IsWhiteSpace(sb[sb.Length - 1])))
							piece = piece.Substring(1);
					}
				}
				else if (!closing && (tag == "head" || tag == "script" || tag == "style" || tag == "title"))
					skip = tag;
				else if (tag == "pre")
					pre += closing ? -1 : 1;
				else if (tag == "span")
				{
					if (closing)
					{
						if (spans.Count > 0)
							spans.Pop();
					}
					else
					{
						Match b = background.Match(m.Groups[3].Value);
						spans.Push(b.Success ? ColorTranslator.FromHtml(b.Groups[1].Value) : (spans.Count > 0 ? spans.Peek() : Color.Empty));
					}
				}
				else if (tag == "br" || Regex.IsMatch(tag, "^(p|div|tr|li|h[1-6]|table)$"))
				{
					if (sb.Length > 0 && sb[sb.Length - 1] != '\n')
						piece = "\r\n";
				}
				else if (tag == "td" || tag == "th")
					piece = closing ? " " : "";
				Color c = spans.Count > 0 ? spans.Peek() : Color.Empty;
				sb.Append(piece);
				for (int i = 0; i < piece.Length; i++)
					cols.Add(c);
			}
			text = sb.ToString();
			colors = cols.ToArray();
		}
	}
}
