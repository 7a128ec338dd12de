/*
 * Collects product variant ids and image addresses from shop item pages and builds two parallel
 * lists: image URLs and the local file names to save them under. nr drives the flow. itemhj reads
 * SKU ids and labels from the page script, then each SKU page is fetched and its main, gallery and
 * description fragments are cut out by A_zhutu, B_zhanshi and cheackneirong. jpg_to_url turns each
 * fragment into newline-separated URLs tagged with ",spt" plus an index and label. quchongfu drops
 * repeats, Save_filename names the tagged lines, quweiba strips the tags, and the two lists go to
 * pub.fie_ddr and pub.fie_name. The tag must be added before Save_filename reads it and removed
 * only afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace lansalor
{
	internal class A2jditem
	{
		public string http_title(string chtext)
		{
			return loadhtml.http_title(chtext);
		}

		public string http_price(string chtext, string s_url)
		{
			return loadhtml.http_price(chtext, s_url);
		}

		public string Save_filename(string title_html, string Zdy_title)
		{
			int serial = 10001;
			string baseTitle = Zdy_title;
			string names = "";
			string fileName = "";
			string extension = "jpg";
			bool isEmpty = title_html == "" || title_html == null;
			string result;
			if (isEmpty)
			{
				result = "";
			}
			else
			{
				string[] lines = Regex.Split(title_html, Environment.NewLine, RegexOptions.IgnoreCase);
				for (int i = 0; i < lines.Length; i++)
				{
					// Appending ",spt" guarantees that parts[1] exists. "u" becomes ["u",""],
					// giving an empty label, and "u,sptred" becomes ["u","red",""].
					string[] parts = Regex.Split((lines[i] ?? "") + ",spt", ",spt", RegexOptions.IgnoreCase);
					// Rebuilt from baseTitle on every line so that labels from earlier lines do
					// not pile up.
					Zdy_title = baseTitle + "_" + parts[1];
					lines[i] = parts[0];
					bool hasLine = lines[i] != "";
					if (hasLine)
					{
						// jpgtofilename returns name lines ending in a newline, and only the first
						// line is kept here.
						extension = this.jpgtofilename(lines[i]) + Environment.NewLine;
						extension = extension.Substring(0, extension.IndexOf(Environment.NewLine));
						// Strips up to three leading dotted parts, so "b.jpg" and "a.b.c.jpg" both
						// leave "jpg".
						bool hasDot = extension.IndexOf(".") >= 0;
						if (hasDot)
						{
							extension = extension.Substring(extension.IndexOf(".") + 1, extension.Length - extension.IndexOf(".") - 1);
							bool hasSecondDot = extension.IndexOf(".") >= 0;
							if (hasSecondDot)
							{
								extension = extension.Substring(extension.IndexOf(".") + 1, extension.Length - extension.IndexOf(".") - 1);
							}
							bool hasThirdDot = extension.IndexOf(".") >= 0;
							if (hasThirdDot)
							{
								extension = extension.Substring(extension.IndexOf(".") + 1, extension.Length - extension.IndexOf(".") - 1);
							}
						}
						// serial.ToString().Substring(1) turns 10001 into "0001".
						fileName = string.Concat(new string[]
						{
							Zdy_title,
							serial.ToString().Substring(1, serial.ToString().Length - 1),
							".",
							extension
						});
						bool isFirst = names == "";
						if (isFirst)
						{
							names = fileName + Environment.NewLine;
						}
						else
						{
							names = names + fileName + Environment.NewLine;
						}
						// Only named lines advance the serial, so the numbering counts kept URLs
						// rather than input lines.
						serial++;
					}
				}
				// Collapses blank lines and then trims up to two trailing and two leading
				// newlines. The {end}/{str} sentinel is appended so that Replace only matches at
				// the string's edge, and the sentinel is removed afterwards.
				names = names.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
				names = names.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
				names = (names + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
				names = (names + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
				names = (names + "{end}").Replace("{end}", "");
				names = ("{str}" + names).Replace("{str}" + Environment.NewLine, "{str}");
				names = ("{str}" + names).Replace("{str}" + Environment.NewLine, "{str}");
				names = names.Replace("{str}", "");
				result = names;
			}
			return result;
		}

		/// <summary>
		/// Parses the colorSize array in the page script into two comma lists that line up by
		/// position: SKU ids, and one label per SKU. The label is the color; without colors it is
		/// the size; without either it is the SKU id itself. Returns [ids, labels], or null when
		/// the "colorSize: [" marker is absent.
		/// </summary>
		public string[] itemhj(string shtml, string indexSkuId)
		{
			string[] result = null;
			string block = null;
			string skuIds = ",";
			string colors = ",";
			string sizes = ",";
			// The +12 skips the marker "colorSize: [", so start > 11 means the marker was found.
			int start = shtml.IndexOf("colorSize: [") + 12;
			int end = shtml.IndexOf("],                warestatus");
			int blockLength = end - start;
			bool hasBlock = start > 11;
			if (hasBlock)
			{
				block = shtml.Substring(start, blockLength);
			}
			else
			{
				return result;
			}
			// Splits the array on "},{" into one entry per SKU, and the remaining braces are
			// removed below.
			string[] entries = Regex.Split(block, "},{", RegexOptions.IgnoreCase);
			for (int i = 0; i < entries.Length; i++)
			{
				entries[i] = entries[i].Replace("}", "");
				entries[i] = entries[i].Replace("{", "");
				block = entries[i];
				string field = "";
				string[] fields = Regex.Split(block, ",", RegexOptions.IgnoreCase);
				string skuId = null;
				// The +8 skips the "SkuId": key, so skuStart >= 8 means the key was found.
				int skuStart = block.IndexOf("\"SkuId\":") + 8;
				int length = block.Length;
				bool hasSkuId = skuStart >= 8;
				if (hasSkuId)
				{
					// Takes the text after the key and cuts it at the first comma, quote or ")".
					// The appended comma ensures a cut point exists, so
					// `"SkuId":123456,"Color":"x"` yields "123456".
					skuId = block.Substring(skuStart, length - skuStart);
					skuId += ",";
					skuId = skuId.Replace(")", ",");
					skuId = skuId.Replace("\"", ",");
					skuId = skuId.Substring(0, skuId.IndexOf(","));
				}
				skuId = (skuId ?? "");
				// Ids of 5 or fewer characters, or 20 or more, are treated as missing, and the
				// whole entry is skipped.
				bool invalidSku = skuId.Length <= 5 || skuId.Length >= 20;
				if (invalidSku)
				{
					skuId = null;
				}
				bool validSku = skuId != null;
				if (validSku)
				{
					for (int j = 0; j < fields.Length; j++)
					{
						// Removes the "Color": key from the field, so `"Color":"red"` becomes
						// `"red"`. The quotes are stripped at the end of the method.
						field = fields[j].Replace("\"Color\":", "");
						field = field.Replace("\":", "");
						// Values of the SKU the page was opened with are prepended, so that SKU
						// comes first in every output list. All other entries are appended.
						bool isIndexSku = indexSkuId == skuId;
						if (isIndexSku)
						{
							// The "e" prefix makes any match land at index 1 or later, so "> 0"
							// simply means "contains".
							bool isColor = ("e" + fields[j]).IndexOf("Color\":") > 0;
							if (isColor)
							{
								colors = field + "," + colors;
							}
							bool isSku = ("e" + fields[j]).IndexOf("SkuId\":") > 0;
							if (isSku)
							{
								skuIds = fields[j].Replace("\"SkuId\":", "") + "," + skuIds;
							}
							bool isSize = ("e" + fields[j]).IndexOf("Size\":") > 0;
							if (isSize)
							{
								sizes = fields[j].Replace("\"Size\":", "") + "," + sizes;
							}
						}
						else
						{
							bool isColor = ("e" + fields[j]).IndexOf("Color\":") > 0;
							if (isColor)
							{
								colors = colors + "," + field;
							}
							bool isSku = ("e" + fields[j]).IndexOf("SkuId\":") > 0;
							if (isSku)
							{
								skuIds = skuIds + "," + fields[j].Replace("\"SkuId\":", "");
							}
							bool isSize = ("e" + fields[j]).IndexOf("Size\":") > 0;
							if (isSize)
							{
								sizes = sizes + "," + fields[j].Replace("\"Size\":", "");
							}
						}
					}
				}
			}
			colors = colors.Replace("\"", "");
			colors = colors.Replace("*", "");
			sizes = sizes.Replace("*", "");
			skuIds = skuIds.Replace("\"", "");
			sizes = sizes.Replace("\"", "");
			// Chooses the label source: colors if any are present, otherwise sizes, otherwise the
			// SKU ids themselves.
			bool noColors = colors.Replace(",", "") == "";
			if (noColors)
			{
				bool noSizes = sizes.Replace(",", "") == "";
				if (noSizes)
				{
					sizes = null;
					string joinedSkus = null;
					// With neither colors nor sizes, the ids become their own labels, so both
					// lists receive the same items.
					string[] skuParts = Regex.Split(skuIds, ",", RegexOptions.IgnoreCase);
					for (int k = 0; k < skuParts.Length; k++)
					{
						joinedSkus = joinedSkus + "," + skuParts[k];
						sizes = sizes + "," + skuParts[k];
					}
					skuIds = joinedSkus;
				}
				else
				{
					string uniqueSizes = null;
					string matchedSkus = null;
					// Keeps the first SKU for each distinct size. Pairing sizeParts[l] with
					// skuParts[l] assumes that each kept entry added exactly one id and one size
					// in the same order.
					string[] sizeParts = Regex.Split(sizes, ",", RegexOptions.IgnoreCase);
					string[] skuParts = Regex.Split(skuIds, ",", RegexOptions.IgnoreCase);
					for (int l = 0; l < sizeParts.Length; l++)
					{
						// Uniqueness is a substring test on the accumulated text. An empty part
						// gives IndexOf 0 and is always kept, which preserves alignment for the
						// leading empty items produced by the initial commas.
						bool isNewSize = ("e" + uniqueSizes).IndexOf(sizeParts[l]) < 1;
						if (isNewSize)
						{
							uniqueSizes = uniqueSizes + "," + sizeParts[l];
							matchedSkus = matchedSkus + "," + skuParts[l];
						}
					}
					sizes = uniqueSizes;
					skuIds = matchedSkus;
				}
			}
			else
			{
				// Distinct colors become the labels, stored in sizes, each paired with the first
				// SKU that has that color.
				sizes = null;
				string matchedSkus = null;
				string[] colorParts = Regex.Split(colors, ",", RegexOptions.IgnoreCase);
				string[] skuParts = Regex.Split(skuIds, ",", RegexOptions.IgnoreCase);
				for (int m = 0; m < colorParts.Length; m++)
				{
					bool isNewColor = ("e" + sizes).IndexOf(colorParts[m]) < 1;
					if (isNewColor)
					{
						sizes = sizes + "," + colorParts[m];
						matchedSkus = matchedSkus + "," + skuParts[m];
					}
				}
				skuIds = matchedSkus;
			}
			// Removes the leading ",," or commas and up to two trailing commas, using the {s}/{e}
			// sentinels so that only the ends of the string are affected.
			skuIds = ("{s}" + skuIds).Replace("{s},,", "");
			skuIds = ("{s}" + skuIds).Replace("{s},", "");
			skuIds = ("{s}" + skuIds).Replace("{s},", "");
			skuIds = (skuIds + "{e}").Replace(",{e}", "");
			skuIds = (skuIds + "{e}").Replace(",{e}", "");
			skuIds = ("{s}" + skuIds).Replace("{s}", "");
			skuIds = (skuIds + "{e}").Replace("{e}", "");
			sizes = ("{s}" + sizes).Replace("{s},,", "");
			sizes = ("{s}" + sizes).Replace("{s},", "");
			sizes = ("{s}" + sizes).Replace("{s},", "");
			sizes = (sizes + "{e}").Replace(",{e}", "");
			sizes = (sizes + "{e}").Replace(",{e}", "");
			sizes = ("{s}" + sizes).Replace("{s}", "");
			sizes = (sizes + "{e}").Replace("{e}", "");
			skuIds = skuIds.Replace(",,,", ",");
			sizes = sizes.Replace(",,,", ",");
			skuIds = skuIds.Replace(" ", "");
			skuIds = skuIds.Replace("\n", "");
			sizes = sizes.Replace("\n", "");
			sizes = sizes.Replace("\r", "");
			sizes = sizes.Replace("\r\n", "");
			sizes = sizes.Replace(" ", "");
			sizes = sizes.Replace(Environment.NewLine, "");
			// Joins with "{p}" and splits on it, so the result is always the two-element array
			// [ids, labels].
			return Regex.Split(skuIds + "{p}" + sizes, "{p}", RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Narrows text between markers. Each "{tld}"-separated start marker drops everything
		/// through its first occurrence, and a missing marker leaves the text unchanged. Then each
		/// end marker cuts the text at its first occurrence, while one found at position 0 or not
		/// found is ignored. Markers apply in sequence, each searching the already trimmed text.
		/// For example, "aXbYc" with start "X" and end "Y" gives "b".
		/// </summary>
		public string tiqu(string shtml, string bfji, string btji)
		{
			string[] beforeMarks = Regex.Split(bfji, "{tld}", RegexOptions.IgnoreCase);
			for (int i = 0; i < beforeMarks.Length; i++)
			{
				bool hasMark = beforeMarks[i] != "";
				if (hasMark)
				{
					int length = beforeMarks[i].Length;
					int pos = shtml.IndexOf(beforeMarks[i]);
					bool notFound = pos < 0;
					if (notFound)
					{
						pos = 0;
					}
					else
					{
						pos += length;
					}
					int totalLength = shtml.Length;
					bool hasTail = totalLength - pos > 0;
					if (hasTail)
					{
						shtml = shtml.Substring(pos, totalLength - pos);
					}
				}
			}
			string[] afterMarks = Regex.Split(btji, "{tld}", RegexOptions.IgnoreCase);
			for (int j = 0; j < afterMarks.Length; j++)
			{
				bool hasMark = afterMarks[j] != "";
				if (hasMark)
				{
					int offset = 0;
					int cut = shtml.IndexOf(afterMarks[j]);
					bool found = cut - offset > 0;
					if (found)
					{
						shtml = shtml.Substring(0, cut - offset);
					}
				}
			}
			return shtml;
		}

		/// <summary>
		/// Writes the text as a UTF-8 .htm file in a fixed folder and opens it with the shell's
		/// default handler.
		/// </summary>
		public void swte(string shtml, string name)
		{
			File.WriteAllText("d:\\123\\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
			System.Diagnostics.Process.Start("d:\\123\\" + name + ".htm");
		}

		/// <summary>
		/// Builds pub.fie_ddr (image URLs) and pub.fie_name (file names) for every SKU of the item
		/// at url. Returns false when no colorSize data is found or when splitting fails.
		/// </summary>
		public bool nr(string shtml, string url)
		{
			bool result = true;
			// Cleared first so that an early false return leaves no lists from a previous item.
			pub.fie_ddr = null;
			pub.fie_name = null;
			string[] variants = this.itemhj(shtml, this.get_itemid(url));
			if (variants == null)
			{
				return false;
			}
			string[] skuIds = Regex.Split(variants[0], ",", RegexOptions.IgnoreCase);
			string[] specs = Regex.Split(variants[1], ",", RegexOptions.IgnoreCase);
			string mainImages = null;
			string galleryImages = null;
			string descImages = null;
			for (int i = 0; i < skuIds.Length; i++)
			{
				// The index is padded to two digits: 0 becomes "00", 9 becomes "09", and 10 and
				// above stay unpadded.
				string index = i.ToString();
				bool isSingleDigit = index.Length == 1;
				if (isSingleDigit)
				{
					index = "0" + index;
				}
				string page = pub.GetHttpWebRequest("http://item.jd.com/" + skuIds[i] + ".html");
				// A label over 200 characters is replaced by the SKU id to keep file names short.
				string spec = this.yschoose(skuIds, specs, skuIds[i]);
				bool tooLong = spec.Length > 200;
				if (tooLong)
				{
					spec = skuIds[i];
				}
				string mainHtml = this.A_zhutu(page, skuIds[i]);
				// Only URLs containing the n9 thumbnail path are kept. jpg_to_url rewrites that
				// path to imgzone and tags each line with, for example, "03_Red".
				string mainUrls = this.jpg_to_url(mainHtml ?? "", "360buyimg.com/n9", index + "_" + spec);
				bool hasMain = mainUrls != "" && mainUrls != null;
				if (hasMain)
				{
					bool isFirst = mainImages == null;
					if (isFirst)
					{
						mainImages = mainUrls;
					}
					else
					{
						mainImages = mainImages + Environment.NewLine + mainUrls;
					}
				}
				string galleryHtml = this.B_zhanshi(page, "http://item.jd.com/" + skuIds[i] + ".html");
				string galleryUrls = this.jpg_to_url(galleryHtml, "360buyimg.com/n5", index + "_" + spec);
				bool hasGallery = galleryUrls != "" && galleryUrls != null;
				if (hasGallery)
				{
					bool isFirst = galleryImages == null;
					if (isFirst)
					{
						galleryImages = galleryUrls;
					}
					else
					{
						galleryImages = galleryImages + Environment.NewLine + galleryUrls;
					}
				}
				// Restricts the search for the description link to the text from "var pageConfig"
				// onward.
				int pos = page.IndexOf("var pageConfig");
				int length = page.Length;
				int tailLength = length - pos;
				bool hasConfig = pos > 0;
				if (hasConfig)
				{
					page = page.Substring(pos, tailLength);
				}
				// The +19 skips the description link prefix, so pos > 19 means the prefix was
				// found.
				pos = page.IndexOf("http://d.3.cn/desc/") + 19;
				// Padding lets the fixed 25-character Substring below read past a short tail
				// without throwing. The spaces, commas and quotes it picks up are removed
				// afterwards.
				page += "                              ";
				string descId = "";
				bool hasDescLink = pos > 19;
				if (hasDescLink)
				{
					descId = page.Substring(pos, 25);
				}
				descId = descId.Replace(" ", "");
				descId = descId.Replace(",", "");
				descId = descId.Replace("'", "");
				// The shtml parameter is reused to hold the description response.
				shtml = pub.GetHttpWebRequest("http://d.3.cn/desc/" + descId);
				// Removes links to other items so their images are not collected.
				string descHtml = this.cheackneirong(shtml, "http://item.jd.com/" + skuIds[i] + ".html");
				string descUrls = this.jpg_to_url(descHtml, "360buyimg.com/", index + "_" + spec);
				bool hasDesc = descUrls != "" && descUrls != null;
				if (hasDesc)
				{
					bool isFirst = descImages == null;
					if (isFirst)
					{
						descImages = descUrls;
					}
					else
					{
						descImages = descImages + Environment.NewLine + descUrls;
					}
				}
			}
			// Dedups before naming, then names from the tagged lists, then strips the tags. This
			// order keeps each URL line matched to the name line at the same position.
			mainImages = this.quchongfu(mainImages);
			galleryImages = this.quchongfu(galleryImages);
			descImages = this.quchongfu(descImages);
			string mainNames = this.Save_filename(mainImages, "A产品");
			string galleryNames = this.Save_filename(galleryImages, "B展示");
			string descNames = this.Save_filename(descImages, "C描述");
			mainImages = this.quweiba(mainImages);
			galleryImages = this.quweiba(galleryImages);
			descImages = this.quweiba(descImages);
			string urlList = string.Concat(new string[]
			{
				mainImages,
				Environment.NewLine,
				galleryImages,
				Environment.NewLine,
				descImages
			});
			string nameList = string.Concat(new string[]
			{
				mainNames,
				Environment.NewLine,
				galleryNames,
				Environment.NewLine,
				descNames
			});
			// Collapses blank lines left by empty sections and trims trailing newlines so that the
			// split does not yield a spurious empty last entry.
			urlList = urlList.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
			nameList = nameList.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
			urlList = urlList.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
			urlList = (urlList + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
			urlList = (urlList + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
			urlList = (urlList + "{end}").Replace("{end}", "");
			nameList = nameList.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
			nameList = (nameList + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
			nameList = (nameList + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
			nameList = (nameList + "{end}").Replace("{end}", "");
			try
			{
				pub.fie_ddr = Regex.Split(urlList, Environment.NewLine, RegexOptions.IgnoreCase);
				pub.fie_name = Regex.Split(nameList, Environment.NewLine, RegexOptions.IgnoreCase);
				bool hasNone = pub.fie_ddr.Length < 1;
				if (hasNone)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Removes repeated lines, keeping the first. Lines are compared by their URL part without
		/// its first 13 characters, using a substring search of the text kept so far. The ",spt"
		/// tag stays on each kept line. Empty or null input returns null.
		/// </summary>
		public string quchongfu(string newtext)
		{
			bool isEmpty = newtext == "" || newtext == null;
			string result;
			if (isEmpty)
			{
				result = null;
			}
			else
			{
				string[] lines = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
				string unique = null;
				for (int i = 0; i < lines.Length; i++)
				{
					string[] parts = Regex.Split(lines[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
					string url = parts[0];
					string key = parts[0];
					bool isLong = url.Length > 12;
					if (isLong)
					{
						key = url.Substring(13, url.Length - 13);
					}
					bool hasUrl = url != "";
					if (hasUrl)
					{
						bool isFirst = unique == null;
						if (isFirst)
						{
							unique = lines[i];
						}
						else
						{
							// The "1" prefix means any hit is at index 1 or later, so < 0 means
							// "not yet kept".
							bool isNew = ("1" + unique).IndexOf(key) < 0;
							if (isNew)
							{
								unique = unique + Environment.NewLine + lines[i];
							}
						}
					}
				}
				result = unique;
			}
			return result;
		}

		/// <summary>
		/// Strips the ",spt" tag from each line and drops empty lines, returning the bare URLs
		/// joined by newlines. Empty or null input returns "".
		/// </summary>
		public string quweiba(string newtext)
		{
			bool isEmpty = newtext == null || newtext == "";
			string result;
			if (isEmpty)
			{
				result = "";
			}
			else
			{
				string[] lines = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
				string joined = null;
				for (int i = 0; i < lines.Length; i++)
				{
					string[] parts = Regex.Split(lines[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
					string url = parts[0];
					bool hasUrl = url != "";
					if (hasUrl)
					{
						bool isFirst = joined == null;
						if (isFirst)
						{
							joined = url;
						}
						else
						{
							joined = joined + Environment.NewLine + url;
						}
					}
				}
				result = joined;
			}
			return result;
		}

		/// <summary>
		/// Returns every &lt;ul&gt; block that contains the item id from url, the image host
		/// "c.aliimg.com" and "jpg". Blocks are only searched when the page mentions one of the two
		/// image hosts; otherwise the result is "".
		/// </summary>
		public string beiyong(string ailibaba_html, string url)
		{
			string result = "";
			string found = "";
			bool noImages = ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0;
			if (noImages)
			{
				result = "";
				found = "";
			}
			bool hasAliImages = ailibaba_html.IndexOf("cdn.com/imgextra") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0;
			if (hasAliImages)
			{
				// The lazy pattern matches from each "<ul" to the next "</ul>".
				string pattern = "<ul(.|\\n)*?(</ul>)+?";
				MatchCollection matches = Regex.Matches(ailibaba_html, pattern, RegexOptions.IgnoreCase);
				bool hasMatches = matches.Count > 0;
				if (hasMatches)
				{
					for (int i = 0; i < matches.Count; i++)
					{
						bool isItemList = matches[i].Value.IndexOf(this.get_itemid(url)) > 0 && matches[i].Value.IndexOf("c.aliimg.com") > 0 && matches[i].Value.IndexOf("jpg") > 0;
						if (isItemList)
						{
							found = found + matches[i].ToString();
						}
					}
				}
				result = found + result;
			}
			return result;
		}

		/// <summary>
		/// Concatenates every block running from "spec-items" to the next "&lt;/ul&gt;", but only
		/// when the page mentions "jfs" or the image host past its first character.
		/// </summary>
		public string B_zhanshi(string shtml, string url)
		{
			string result = "";
			shtml.IndexOf("360buyimg.com");
			bool hasImages = shtml.IndexOf("jfs") > 0 || shtml.IndexOf("360buyimg.com") > 0;
			if (hasImages)
			{
				string pattern = "spec-items(.|\n)*?</ul>";
				MatchCollection matches = Regex.Matches(shtml, pattern, RegexOptions.IgnoreCase);
				bool hasMatches = matches.Count > 0;
				if (hasMatches)
				{
					for (int i = 0; i < matches.Count; i++)
					{
						result += matches[i];
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Collects the &lt;a&gt; elements that mention both the SKU id and the n9 thumbnail path.
		/// </summary>
		public string A_zhutu(string shtml, string kuid)
		{
			string result = "";
			string input = shtml;
			// The +33 skips the 32-character marker and one further character, so start > 33 means
			// the marker was found past index 0. When it is absent, the whole page is searched.
			int start = shtml.IndexOf("shangpin|keycount|product|choose") + 33;
			int length = shtml.Length;
			int tailLength = length - start;
			bool hasMarker = start > 33;
			if (hasMarker)
			{
				input = shtml.Substring(start, tailLength);
			}
			string pattern = "<a(.|\\n)*?</a>";
			MatchCollection matches = Regex.Matches(input, pattern, RegexOptions.IgnoreCase);
			for (int i = 0; i < matches.Count; i++)
			{
				string value = matches[i].Value;
				bool isMatch = ("ok" + value).IndexOf(kuid) > 0 && ("ok" + value).IndexOf("360buyimg.com/n9") > 0;
				if (isMatch)
				{
					result += matches[i].Value;
				}
			}
			return result;
		}

		/// <summary>
		/// Fetches each distinct description URL found in the text and joins the responses, each
		/// followed by "&lt;br&gt;".
		/// </summary>
		public string miaoshu_html(string newtext)
		{
			string result = "";
			string visited = "";
			string page = "";
			string link = "";
			string pattern = "http://dsc.taobaocdn.com(.*?)[\"'^\\s]";
			bool hasDesc = newtext.IndexOf("http://dsc.taobaocdn.com") > 0;
			if (hasDesc)
			{
				MatchCollection matches = Regex.Matches(newtext, pattern, RegexOptions.IgnoreCase);
				for (int i = 0; i < matches.Count; i++)
				{
					int length = matches[i].Value.Length;
					length--;
					// The match ends with its terminating quote or whitespace, which length--
					// drops. The visited check is a substring test on all URLs fetched so far.
					bool isNewLink = length > 5 && ("1" + matches[i].Value).IndexOf("http") > 0 && visited.IndexOf(matches[i].Value.Substring(0, length)) < 0;
					if (isNewLink)
					{
						visited += matches[i].Value.Substring(0, length);
						link = matches[i].Value.Substring(0, length);
						bool isValid = this.Validatedata(link);
						if (isValid)
						{
							try
							{
								// A failed fetch contributes an empty string, so the loop
								// continues.
								page = pub.GetHttpWebRequest(matches[i].Value.Substring(0, length));
							}
							catch
							{
								page = "";
							}
							result = result + page + "<br>";
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Flattens line breaks and NUL characters to spaces, removes backslashes, and turns
		/// lazy-load attributes into src when "howdesc" appears. It then removes anchors that look
		/// like links to other items: they mention "item", have an absolute href, and reference
		/// neither this item's id nor "#".
		/// </summary>
		public string cheackneirong(string newtext, string url)
		{
			string anchor = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
			string itemId = this.get_itemid(url);
			newtext = newtext.Replace("\0", "  ");
			newtext = newtext.Replace("\r", "  ");
			newtext = newtext.Replace("\n", "  ");
			newtext = newtext.Replace("\\", "");
			bool hasShowDesc = newtext.IndexOf("howdesc") > 0;
			if (hasShowDesc)
			{
				newtext = newtext.Replace("data-lazyload=", "src=");
			}
			MatchCollection matches = Regex.Matches(newtext, anchor, RegexOptions.IgnoreCase);
			for (int i = 0; i < matches.Count; i++)
			{
				// Only anchors longer than 23 characters are checked, and only when an id was
				// found and is under 80 characters.
				bool canCheck = itemId != "" && matches[i].Value.Length - 3 > 20 && itemId.Length < 80;
				if (canCheck)
				{
					anchor = matches[i].Value;
					bool isItemLink = anchor.IndexOf("item.jd.com") > 0 || anchor.IndexOf("item") > 0;
					if (isItemLink)
					{
						isItemLink = (anchor.IndexOf("href=\"http") > 0);
						if (isItemLink)
						{
							bool isOwnLink = anchor.IndexOf("&id=" + itemId) > 0 || anchor.IndexOf("?id=" + itemId) > 0 || anchor.IndexOf("href=\"#") > 0 || anchor.IndexOf(itemId + ".html") > 0;
							if (!isOwnLink)
							{
								// Replace removes every identical copy of the anchor, not just
								// this match.
								newtext = newtext.Replace(matches[i].Value, "");
							}
						}
					}
				}
			}
			return newtext;
		}

		public bool Validatedata(string input)
		{
			// The pattern is not anchored, so any text containing an http or https address
			// matches.
			return Regex.IsMatch(input, "http(s)?://([\\w+\\.])+[\\w-]+(//[\\w\\-.//?%&=]*)?");
		}

		/// <summary>
		/// Extracts the item id from the text after "?id=" or "&amp;id=" up to the next "&amp;".
		/// </summary>
		public string get_itemid(string url)
		{
			string itemId = null;
			bool isJd = url.IndexOf("jd.com") > 0 && url.IndexOf(".html") > 0;
			if (isJd)
			{
				url = Regex.Replace(url, "offer/", "?&&id=", RegexOptions.IgnoreCase);
				url = Regex.Replace(url, "item.jd.com/", "?&&id=", RegexOptions.IgnoreCase);
				url = Regex.Replace(url, ".htm", "&&&&", RegexOptions.IgnoreCase);
			}
			int pos = 0;
			pos = url.IndexOf("?id=");
			bool notFound = pos <= 0;
			if (notFound)
			{
				pos = url.IndexOf("&id=");
			}
			bool found = pos > 0;
			if (found)
			{
				itemId = url.Substring(pos + 4, url.Length - pos - 4);
			}
			// With no id, itemId is null and the result is "&", because end is then 0.
			itemId += "&";
			int end = itemId.IndexOf("&");
			bool hasEnd = end > 1;
			if (hasEnd)
			{
				itemId = itemId.Substring(0, end);
			}
			return itemId;
		}

		/// <summary>
		/// Builds the folder path_df\site_itemid\ with doubled backslashes collapsed. It tries to
		/// create the folder and ignores any failure, returning the path either way.
		/// </summary>
		public string base_mulu(string path_df, string url)
		{
			string site = null;
			string itemId = this.get_itemid(url);
			string path = null;
			site = this.get_baselink(url);
			path = string.Concat(new string[]
			{
				path_df,
				"\\",
				site,
				"_",
				itemId,
				"\\"
			});
			path = path.Replace("\\\\", "\\");
			path = path.Replace("\\\\", "\\");
			try
			{
				loadfile.creat_path(path);
			}
			catch
			{
			}
			return path;
		}

		public string get_baselink(string url)
		{
			string site = null;
			int pos = 0;
			bool isAlibaba = url.IndexOf("http://detail.1688.com/offer/") >= 0;
			if (isAlibaba)
			{
				site = "1688";
			}
			else
			{
				bool isTaobao = url.IndexOf("item.taobao.com") >= 0;
				if (isTaobao)
				{
					site = "TaoBao";
				}
				else
				{
					bool isTmall = url.IndexOf("detail.tmall.com") >= 0;
					if (isTmall)
					{
						site = "Tmall";
					}
					else
					{
						bool isJd = url.IndexOf("item.jd.com") >= 0;
						if (isJd)
						{
							site = "Jd";
						}
						else
						{
							site = url;
							pos = site.IndexOf("?");
							bool noQuery = pos < 1;
							if (noQuery)
							{
								pos = site.IndexOf("#");
							}
							bool noHash = pos < 1;
							if (noHash)
							{
								pos = site.IndexOf("&");
							}
							bool hasCut = pos > 0;
							if (hasCut)
							{
								site = site.Substring(0, pos);
							}
							// Padding lets Substring(0, 7) run on strings shorter than seven
							// characters.
							bool isHttp = ((site + "11111111111").Substring(0, 7) ?? "") == "http://";
							if (isHttp)
							{
								site = site.Substring(7, site.Length - 7);
							}
						}
					}
				}
			}
			site = site.Replace(":", "_");
			bool isEmpty = site == "";
			if (isEmpty)
			{
				site = "test";
			}
			site = site.Replace("?", "§");
			site = site.Replace("*", "♥");
			site = site.Replace("#", "");
			site = site.Replace("/", "_");
			site = site.Replace(".", "_");
			site = site.Replace("/", "_");
			site = site.Replace("=", "den");
			site = site.Replace("&", "lian");
			site = site.Replace("\\", "_");
			site = site.Replace("\"", "_");
			site = site.Replace("<", "_");
			site = site.Replace(">", "_");
			site = site.Replace("|", "_");
			bool tooLong = site.Length > 50;
			if (tooLong)
			{
				site = site.Substring(site.Length - 50, 50);
			}
			return site;
		}

		public string jpgtofilename(string newtext)
		{
			bool hasSplit = newtext.IndexOf(".spt") > 0;
			if (hasSplit)
			{
				newtext = newtext.Substring(0, newtext.IndexOf(".spt"));
			}
			string name = "";
			string names = "";
			string[] lines = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
			foreach (string line in lines)
			{
				name = line;
				bool hasLine = name != "";
				if (hasLine)
				{
					string[] segments = Regex.Split(name, "/", RegexOptions.IgnoreCase);
					for (int j = 0; j < segments.Length; j++)
					{
						bool isLast = segments[j].IndexOf("?") > 0 || segments[j].IndexOf("?") > 0 || j == segments.Length - 1;
						if (isLast)
						{
							name = segments[j];
							break;
						}
					}
					// "(" and ")" are also turned into "?" so the cut below removes them and
					// anything after them.
					name = name.Replace("/", "?");
					name = name.Replace("(", "?");
					name = name.Replace(")", "?");
					bool isQuestion = name == "?";
					if (isQuestion)
					{
						name = "_.jpg";
					}
					bool hasQuery = name.IndexOf("?") > 0;
					if (hasQuery)
					{
						name = name.Substring(0, name.IndexOf("?"));
					}
				}
				bool hasName = name != "";
				if (hasName)
				{
					names = names + name + Environment.NewLine;
				}
			}
			return names;
		}

		/// <summary>
		/// Extracts image URLs from HTML and returns them one per line, each tagged ",spt"+weiba.
		/// Returns "" for text under 20 characters and null when nothing with a path is found. A
		/// non-empty baohan keeps only URLs that contain it.
		/// </summary>
		public string jpg_to_url(string newtext, string baohan, string weiba)
		{
			string urls = "";
			newtext = newtext.Replace("\\", "");
			bool hasShowDesc = newtext.IndexOf("howdesc") > 0;
			if (hasShowDesc)
			{
				newtext = newtext.Replace("data-lazyload=", "src=");
			}
			bool tooShort = newtext.Length < 20;
			string result;
			if (tooShort)
			{
				result = "";
			}
			else
			{
				A0daohang helper = new A0daohang();
				// Spaces and ")" become `")`, so every URL is followed by a quote that the
				// pattern's terminator class can stop at.
				newtext = newtext.Replace(" ", "\")");
				newtext = newtext.Replace(")", "\")");
				bool hasHttp = newtext.IndexOf("http") > 0;
				if (hasHttp)
				{
					string pattern = "http(.*?)['\"^\\s]";
					MatchCollection matches = Regex.Matches(newtext, pattern, RegexOptions.IgnoreCase);
					for (int i = 0; i < matches.Count; i++)
					{
						string lower = matches[i].Value.ToLower();
						bool isImage = lower.IndexOf(".jpg") > 0 || lower.IndexOf(".gif") > 0 || lower.IndexOf(".tif") > 0 || lower.IndexOf(".png") > 0 || lower.IndexOf(".bmp") > 0 || lower.IndexOf(".jpeg") > 0;
						if (isImage)
						{
							lower = lower.Replace("\"", "");
							int length = matches[i].Value.Length;
							length--;
							// Drops the terminator character captured by the pattern.
							string url = matches[i].Value.Substring(0, length);
							bool isLongEnough = length > 5;
							if (isLongEnough)
							{
								int nameLength = this.jpgtofilename(url).Length;
								// A URL is kept if it has a thumbnail or imgzone path, or its file
								// name is long. nameLength counts the newline that jpgtofilename
								// appends. The file name must also not appear in the URLs already
								// gathered.
								bool isCandidate = (lower.IndexOf("360buyimg.com/n") > 0 || nameLength > 15 || lower.IndexOf("360buyimg.com/imgzone") > 0) && urls.IndexOf(this.jpgtofilename(url)) < 1;
								if (isCandidate)
								{
									bool hasFilter = baohan != "";
									if (hasFilter)
									{
										isCandidate = (isCandidate && lower.IndexOf(baohan) > 0);
									}
									bool accept = isCandidate && url.Length > 5;
									if (accept)
									{
										urls = helper.qutouwei(urls, Environment.NewLine, Environment.NewLine) + Environment.NewLine + url + Environment.NewLine;
									}
								}
							}
						}
					}
				}
				// Rewrites the size paths n0 to n9 to imgzone.
				for (int j = 0; j < 10; j++)
				{
					urls = urls.Replace("360buyimg.com/n" + j.ToString() + "/", "360buyimg.com/imgzone/");
				}
				bool notNull = urls != null;
				if (notNull)
				{
					urls = urls.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
					bool stillNotNull = urls != null;
					if (stillNotNull)
					{
						urls = urls.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
						urls = urls.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
						urls = (urls + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
						urls = (urls + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
						urls = (urls + "{end}").Replace("{end}", "");
						urls = ("{str}" + urls).Replace("{str}" + Environment.NewLine, "{str}");
						urls = ("{str}" + urls).Replace("{str}" + Environment.NewLine, "{str}");
						urls = urls.Replace("{str}", "");
					}
				}
				bool hasSuffix = weiba != "" && weiba != null;
				if (hasSuffix)
				{
					// Tags every line. "u1\r\nu2" with weiba "00_Red" becomes
					// "u1,spt00_Red\r\nu2,spt00_Red", and the last Replace merges any doubled tag.
					urls = urls + ",spt" + weiba;
					urls = urls.Replace(Environment.NewLine, ",spt" + weiba + Environment.NewLine);
					urls = urls.Replace(",spt" + weiba + ",spt" + weiba, ",spt" + weiba);
				}
				// A result with no "/" past its first character counts as containing no URLs.
				bool noPath = urls.IndexOf("/") < 1;
				if (noPath)
				{
					urls = null;
				}
				if (urls != null)
				{
					urls = urls.Replace(Environment.NewLine + Environment.NewLine + Environment.NewLine, Environment.NewLine);
					urls = urls.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
					urls = urls.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
					urls = urls.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
				}
				result = urls;
			}
			return result;
		}

		/// <summary>
		/// Returns the label at the same position as SkuId, expecting the two arrays to line up as
		/// itemhj returns them. Characters not allowed in file names are removed. The result is ""
		/// when the id is not found.
		/// </summary>
		public string yschoose(string[] spSkuId, string[] spColorSize, string SkuId)
		{
			string spec = "";
			for (int i = 0; i < spSkuId.Length; i++)
			{
				bool isMatch = SkuId == spSkuId[i];
				if (isMatch)
				{
					spec = spColorSize[i];
					break;
				}
			}
			spec = spec.Replace("?", "");
			spec = spec.Replace(":", "");
			spec = spec.Replace(">", "");
			spec = spec.Replace("|", "");
			spec = spec.Replace("<", "");
			spec = spec.Replace("\"", "");
			spec = spec.Replace("\\", "");
			spec = spec.Replace("/", "");
			spec = spec.Replace("*", "");
			return spec.Replace(":", "");
		}
	}
}
