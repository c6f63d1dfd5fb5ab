/*
 * Reads values out of one ONIX product by following a provider configuration whose Fields list
 * gives, for each field, an XPath, a default value and optional regex Formats. The constructor
 * loads everything at once. Top-level fields, those without a ParentName, are evaluated against
 * the product or header into two upper-cased lookup maps. Fields with an xpathXelements entry then
 * get their matching product elements indexed by key. The typed getters read the first loaded
 * value, and the child getters evaluate ParentName-linked field configs against one indexed
 * element on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SynoVex.Welnolia.Refonte.Shared.OnixTools
{
    /// <summary>
    /// Result of one field: the values, after format rules, found in the product, its configured
    /// default, and its IN-to-OUT regex rules.
    /// </summary>
    public class OnixProductElementValues
    {
        public List<string> lsValues;
        public string DefaultValue;
        public Dictionary<string, string> dicFormats;

        public OnixProductElementValues()
        {
            this.lsValues = null;
            this.DefaultValue = string.Empty;
        }

    }
    public class OnixProviderConfigValues
    {
        // A field's ParentName in upper case, as the element names are keyed, so a parent is found
        // whatever the case it is written in.
        private const string ParentNameUpper = "translate(ParentName, 'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ')";

        /// <summary>
        /// Upper-cased field name to loaded values for ordinary top-level fields; searched first by
        /// GetElementStrings.
        /// </summary>
        private Dictionary<string, OnixProductElementValues> dicXmlValues;

        /// <summary>
        /// Upper-cased field name to a map from index key to product element, filled only for
        /// fields that declare xpathXelements.
        /// </summary>
        private Dictionary<string, Dictionary<string, XElement>> dicXmlElements;

        private XElement xmlProviderConfig;
        private XElement xmlProduct;
        private XElement XmlHeader;

        /// <summary>
        /// Values of fields marked extra="true", kept apart from dicXmlValues and searched only
        /// when a name is absent there.
        /// </summary>
        public Dictionary<string, OnixProductElementValues> dicExternalValues;


        /// <summary>
        /// Every lookup map is filled before the constructor returns, so the getters read
        /// precomputed results. The only exceptions are the child-field getters, which still
        /// evaluate XPath against indexed elements on each call.
        /// </summary>
        public OnixProviderConfigValues(XElement pXmlProviderConfig, XElement pXmlProduct, XElement pXmlHeader , bool pCheckMode)
        {
            dicXmlValues = new Dictionary<string, OnixProductElementValues>();

            dicXmlElements = new Dictionary<string, Dictionary<string, XElement>>();

            dicExternalValues = new Dictionary<string, OnixProductElementValues>();

            xmlProviderConfig = pXmlProviderConfig;
            xmlProduct = pXmlProduct;
            XmlHeader= pXmlHeader;

            LoadAllValues( pCheckMode);
        }

        private void LoadAllValues(bool pCheckMode)
        {
            List<KeyValuePair<string, string>> lsCheckKOResults = new List<KeyValuePair<string, string>>();
            string fieldName = "";
            XElement xpathSource = null;
            // The counter's text stands in for the field name until Name is read, so an error
            // raised while reading Name reports a number. The count carries on into the second
            // loop.
            int cpt = 0;

            try
            { 
                foreach (XElement xmlCurrentElem in xmlProviderConfig.Element("Fields").Elements())
                {
                    fieldName = (cpt++).ToString();
                    fieldName = xmlCurrentElem.XPathSelectElement("Name").Value.ToUpper();
                    // Only fields with no ParentName are loaded here; child fields are evaluated
                    // later, relative to an element chosen from dicXmlElements.
                    if ((string)xmlCurrentElem.XPathSelectElement("ParentName") == null ||
                        (string)xmlCurrentElem.XPathSelectElement("ParentName") == string.Empty)
                    {
                        xpathSource = xmlProduct;
                        // A header attribute of "true", in any case and with surrounding spaces
                        // ignored, makes the field read from the header element instead of the
                        // product.
                        if(xmlCurrentElem.HasAttributes && xmlCurrentElem.Attribute("header") != null && xmlCurrentElem.Attribute("header").Value.ToString().ToLower().Trim() == "true")
                        {
                            xpathSource = XmlHeader;
                        }

                        // Check mode only tries each XPath and keeps the ones that failed; nothing
                        // is stored in the maps.
                        if (pCheckMode)
                        {
                            KeyValuePair<string, string> checkKOResult = check_Xpath(fieldName, xpathSource, xmlCurrentElem, "xpath", "DefaultValue");
                            if(checkKOResult.Key.Contains("ERROR"))
                            { 
                                lsCheckKOResults.Add(checkKOResult);
                            }
                        }
                        else
                        { 
                            if(xmlCurrentElem.HasAttributes && xmlCurrentElem.Attribute("extra") != null && xmlCurrentElem.Attribute("extra").Value.ToString().ToLower().Trim() == "true")
                            {
                                if (dicExternalValues.ContainsKey(fieldName))
                                {
                                    // Field names are compared upper-cased, so "Title" and "TITLE"
                                    // in one config collide and stop the load.
                                    throw new Exception(string.Format("Key {0} Already Exist in dicExternalValues", fieldName));
                                }

                                dicExternalValues.Add(fieldName, this.getFieldValues_Xpath(xpathSource, xmlCurrentElem, "xpath", "DefaultValue"));
                            }
                            else
                            { 
                                if (dicXmlValues.ContainsKey(fieldName))
                                {
                                    throw new Exception(string.Format("Key {0} Already Exist in dicXmlValues", fieldName));
                                }

                                dicXmlValues.Add(fieldName, this.getFieldValues_Xpath(xpathSource, xmlCurrentElem, "xpath", "DefaultValue"));
                            }
                        }
                    }
                }

                // In check mode construction always ends here with an exception, after the
                // failures have been gathered in lsCheckKOResults.
                if(pCheckMode)
                {
                    throw new Exception("TestMode is Active - Check in Debug");
                }

                // This loop runs after all top-level values exist because getFieldElements calls
                // GetElementString, which reads dicXmlValues and dicExternalValues.
                foreach (XElement xmlCurrentElem in xmlProviderConfig.Element("Fields").Elements())
                {
                    fieldName = (cpt++).ToString();
                    fieldName = xmlCurrentElem.XPathSelectElement("Name").Value.ToUpper();
                    if (xmlCurrentElem.XPathSelectElement("xpathXelements") != null)
                    {
                        // Dictionary.Add throws on a repeated name, and the catch below rethrows
                        // with this field's name.
                        dicXmlElements.Add(fieldName, this.getFieldElements(fieldName, xmlCurrentElem, true));
                    }
                }


            }
            catch (Exception ex)
            {
                // Every failure, including the check-mode exception, surfaces as a plain Exception
                // carrying the last field name reached and the inner message.
                throw new Exception(string.Format("OnixProviderConfigValues.LoadAllValues Name:{0} Error:{1}", fieldName, ex.Message));
            }
        }

        /// <summary>
        /// Selects product elements with xpathXelements and maps each to the key or keys computed
        /// from its xpathXelementsIndex entries. When ReplaceValueFromConfigFile is set, it first
        /// rewrites those elements' child values in the product tree itself.
        /// </summary>
        private Dictionary<string, XElement> getFieldElements(string pElementName, XElement pCurrentFieldConfig, bool ReplaceValueFromConfigFile)
        {
            string xpath = (string)pCurrentFieldConfig.XPathSelectElement("xpathXelements") ?? string.Empty;

            Dictionary<string, XElement> dicElements = new Dictionary<string, XElement>();
            if (xpath == string.Empty)
            {
                return dicElements;
            }


            List<XElement> lsXelement = xmlProduct.XPathSelectElements(xpath).ToList();
            if (lsXelement.Count <= 0)
            {
                return dicElements;
            }

            int i = 0;
            foreach (XElement xmlCurrentElem in lsXelement)
            {
                // Each child is refilled in one of two ways. A non-blank top-level field with the
                // same name (matched case-insensitively) takes priority. Otherwise a child field
                // config is used whose ParentName is this field and whose xpath is the child's
                // name.
                if (ReplaceValueFromConfigFile)
                {
                    for (int j = 0; j < xmlCurrentElem.Elements().Count(); j++)
                    {
                        if (GetElementString(xmlCurrentElem.Elements().ToList()[j].Name.ToString(), "") != string.Empty)
                        {
                            xmlCurrentElem.Elements().ToList()[j].Value = GetElementString(xmlCurrentElem.Elements().ToList()[j].Name.ToString(), "");
                        }
                        else
                        {
                            XElement ExistingfieldConfig = this.xmlProviderConfig.Element("Fields")
                              .XPathSelectElement("Field[" + ParentNameUpper + " = '"
                              + pElementName + "' and xpath='" +
                              xmlCurrentElem.Elements().ToList()[j].Name.ToString() + "']");

                            if (ExistingfieldConfig != null)
                            {
                                OnixProductElementValues exValues =
                                getFieldValues_Xpath(xmlCurrentElem, ExistingfieldConfig, "xpath", "DefaultValue");

                                // The child field's values are written back only when their count
                                // equals the number of same-named children, so the z-th value goes
                                // to the z-th child. For example, two ProductIDType children and
                                // two loaded values pair up in order; three values against two
                                // children change nothing.
                                if (exValues.lsValues.Count > 0 && xmlCurrentElem.Elements(
                                    xmlCurrentElem.Elements().ToList()[j].Name.ToString()   
                                    ).Count() == exValues.lsValues.Count())
                                {
                                    for (int z = 0; z < xmlCurrentElem.Elements(
                                    xmlCurrentElem.Elements().ToList()[j].Name.ToString()
                                    ).Count(); z++)
                                    {
                                        xmlCurrentElem.Elements(
                                    xmlCurrentElem.Elements().ToList()[j].Name.ToString())
                                            .ToList()[z].Value = exValues.lsValues[z].Trim();
                                    }
                                }
                            }


                        }



                    }
                }

                i++;
                // One element can be filed under several keys, one per index entry, so
                // GetProductXElements may list it more than once.
                foreach (XElement xmlXelementsIndex in pCurrentFieldConfig.Element("xpathXelementsIndex").Elements())
                {
                    string idx = string.Empty;
                    // A union expression joins all matched values with single spaces into one key;
                    // for example, matches "03" and "978" give the key "03 978".
                    if(xmlXelementsIndex.Value.Contains(" | "))
                    {
                        List<XElement> lsXelements = xmlCurrentElem.XPathSelectElements(xmlXelementsIndex.Value).ToList();
                        string joinedIndex = "";
                        foreach(XElement xelement in lsXelements)
                        {
                            joinedIndex += joinedIndex != "" ? " " + xelement.Value : xelement.Value;
                        }
                        idx = joinedIndex;
                    }
                    else
                    { 
                        // Without a union, the key is the first match's value, or empty when
                        // nothing matches.
                        idx = (string)xmlCurrentElem.XPathSelectElement(xmlXelementsIndex.Value) ?? string.Empty;
                    }

                    // Empty keys are skipped, and for a repeated key the element met first stays
                    // indexed.
                    if (idx != null && idx != string.Empty && !dicElements.ContainsKey(idx))
                    {
                        dicElements.Add(idx, xmlCurrentElem);
                    }
                }
            }

            return dicElements;

        }

        /// <summary>
        /// Evaluates the field's XPath against the given element and passes the results to
        /// getFieldValues. When no xpath child exists, the text "xpath" itself is used as the
        /// expression.
        /// </summary>
        private OnixProductElementValues getFieldValues_Xpath(XElement pCurrentXelement, XElement pCurrentFieldConfig, string pXpath = "xpath", string pDefaultValue = "DefaultValue")
        {

            string xpath = (string)pCurrentFieldConfig.XPathSelectElement(pXpath) ?? string.Empty;

            List<XElement> lsElementsFinal = new List<XElement>();

            if(xpath == string.Empty)
            {
                xpath = pXpath;
            }
            

            List<XElement> lsElements = pCurrentXelement.XPathSelectElements(xpath).ToList();

            // A union is regrouped into combined elements. Matches are collected in document order
            // until a name repeats, and each group becomes one element named Name1_Name2 whose
            // value is the members' values joined by spaces. For example, "A | B" over A1,B1,A2,B2
            // gives two A_B elements, "a1 b1" and "a2 b2".
            if(xpath.Contains(" | "))
            {
                string elementsname = "";
                string elementsValue = "";

                List<XName> lsXName = new List<XName>();

                foreach(XElement xelement in lsElements)
                {
                    if(lsXName.Contains(xelement.Name))
                    {
                        lsElementsFinal.Add(new XElement(elementsname, elementsValue));

                        lsXName = new List<XName>();

                        elementsname = "";
                        elementsValue = "";
                    }

                    lsXName.Add(xelement.Name);
                    elementsname += elementsname == "" ? xelement.Name : "_" + xelement.Name;
                    elementsValue += elementsValue != "" ? " " + xelement.Value : xelement.Value;
                }

                // Emits the last group, which no repeated name closed.
                if(lsXName.Count > 0)
                {
                    lsElementsFinal.Add(new XElement(elementsname, elementsValue));
                }
            }
            else
            {
                lsElementsFinal = lsElements;
            }

            return this.getFieldValues(pCurrentFieldConfig, lsElementsFinal, pDefaultValue);

        }

        /// <summary>
        /// Used only in check mode: runs the XPath and returns "OK" with the matched values
        /// concatenated, or "ERROR" with the exception message when evaluation throws.
        /// </summary>
        private KeyValuePair<string, string> check_Xpath(string pName, XElement pCurrentXelement, XElement pCurrentFieldConfig, string pXpath = "xpath", string pDefaultValue = "DefaultValue")
        {
            try
            {
                string xpath = (string)pCurrentFieldConfig.XPathSelectElement(pXpath) ?? string.Empty;

                List<XElement> lsElementsFinal = new List<XElement>();

                if (xpath == string.Empty)
                {
                    xpath = pXpath;
                }

                List<XElement> lsElements = pCurrentXelement.XPathSelectElements(xpath).ToList();
                string vals = "";
                foreach (XElement el in lsElements)
                {
                    vals += el.Value;
                }

                return new KeyValuePair<string, string>(pName + " : OK => ", vals);
            }
            catch (Exception ex)
            {
                return new KeyValuePair<string, string>(pName + " : ERROR => ", ex.Message);
            }
        }

        /// <summary>
        /// Applies the field's Formats rules to each matched value. An IN regex that matches
        /// replaces its matches with OUT, and an OUT of "*" uses the whole value as replacement
        /// text. For example, IN "^0+" and OUT "" turn "00123" into "123".
        /// </summary>
        private OnixProductElementValues getFieldValues(XElement pCurrentFieldConfig, List<XElement> pField_Values_Product, string pDefaultValue)
        {
            string defaultValue = (string)pCurrentFieldConfig.XPathSelectElement(pDefaultValue) ?? string.Empty;

            bool firstOnly = false;
            if (
                pCurrentFieldConfig.XPathSelectElement("Formats") != null &&
                pCurrentFieldConfig.XPathSelectElement("Formats").HasAttributes &&
                pCurrentFieldConfig.XPathSelectElement("Formats").Attribute("FirstOnly") != null
                )
            {
                firstOnly = pCurrentFieldConfig.XPathSelectElement("Formats").Attribute("FirstOnly").Value.ToString().ToLower().Trim() == "true" ? true : false;
            }

            OnixProductElementValues values = new OnixProductElementValues { lsValues = new List<string>(), DefaultValue = defaultValue, dicFormats = new Dictionary<string, string>() };
            foreach(var n in pCurrentFieldConfig.XPathSelectElements("Formats/Format").ToList())
            {
                // A repeated IN pattern makes Add throw, which LoadAllValues reports under the
                // field's name.
                values.dicFormats.Add((string)(n.XPathSelectElement("IN")) ?? string.Empty, (string)(n.XPathSelectElement("OUT")) ?? string.Empty);
            }

            if (pField_Values_Product.Count > 0)
            {
                int firstOnlyKey = 0;

                foreach (XElement xValue in pField_Values_Product)
                {
                    int valueKey = 0;
                    bool FormatOutfind = false;
                    // Without FirstOnly, each value is formatted on its own, and every rule it
                    // matches adds one output, so a value hitting two rules yields two entries.
                    if (!firstOnly)
                    {
                        firstOnlyKey = 0;
                    }

                    foreach (KeyValuePair<string, string> dicFormat in values.dicFormats)
                    {
                        valueKey++;
                        if (Regex.Match(xValue.Value, dicFormat.Key).Success)
                        {

                            // With FirstOnly, firstOnlyKey keeps the position of the rule behind
                            // the kept result across all values. A match by an earlier-listed rule
                            // clears the list and replaces it, so the result comes from the
                            // best-ranked rule, and the first value reaching that rule wins ties.
                            if (firstOnly)
                            {
                                if (firstOnlyKey == 0 || valueKey < firstOnlyKey)
                                {
                                    FormatOutfind = true;
                                    values.lsValues.Clear();
                                }
                            }
                            else
                            {
                                firstOnlyKey = 0;
                                FormatOutfind = true;
                            }

                            if (FormatOutfind)
                            {
                                values.lsValues.Add(Regex.Replace(xValue.Value, dicFormat.Key, dicFormat.Value == "*" ? xValue.Value : dicFormat.Value));
                                firstOnlyKey = valueKey;
                                FormatOutfind = false;
                            }
                        }
                    }

                    // A value that no rule matched is kept raw. Without FirstOnly, firstOnlyKey is
                    // reset for each value.
                    if (firstOnlyKey == 0)
                    {
                        values.lsValues.Add(xValue.Value);
                    }
                    else if (firstOnly && firstOnlyKey == 1)
                    {
                        // The first rule cannot be beaten, so the remaining values are not
                        // examined.
                        break;
                    }

                }

            }

            return values;
        }

        /// <summary>
        /// Returns the first value trimmed, or the fallback when there is no value or it is blank,
        /// which includes an empty default.
        /// </summary>
        public string GetElementString(string pFieldName, string pValueToReturnIfError = "")
        {
            List<string> lsValues = GetElementStrings(pFieldName);
            if (lsValues.Count > 0 && !string.IsNullOrEmpty(lsValues[0].Trim()))
            {
                return lsValues[0].Trim();
            }
            else
            {
                return pValueToReturnIfError;
            }
        }

        /// <summary>
        /// Looks in dicXmlValues first, then dicExternalValues, by upper-cased name. A known field
        /// with no values yields a one-item list holding its default, which may be empty. An
        /// unknown name yields an empty list. Found values come back as the stored list itself.
        /// </summary>
        public List<string> GetElementStrings(string pFieldName)
        {
            OnixProductElementValues values;

            dicXmlValues.TryGetValue(pFieldName.ToUpper(), out values);

            if (values == null)
            {
                dicExternalValues.TryGetValue(pFieldName.ToUpper(), out values);
            }

            if (values != null)
            {
                if (values.lsValues.Count > 0)
                {
                    return values.lsValues;
                }
                else
                {
                    return new List<string> { values.DefaultValue };
                }
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Parses with int.TryParse and the current culture; for example, "abc" or "12.5" gives the
        /// fallback.
        /// </summary>
        public int GetElementInt(string pFieldName, int pValueToReturnIfError = -1)
        {
            int ret;
            if (int.TryParse(GetElementString(pFieldName), out ret))
            {
                return ret;
            }
            else
            {
                return pValueToReturnIfError;
            }
        }

        public decimal GetElementDecimal(string pFieldName, int pDecimalRound = 2, decimal pValueToReturnIfError = -1)
        {
            decimal ret;
            // Dots become commas before parsing with the current culture, so the separators of
            // that culture decide the result. Under a comma-decimal culture, "12.345" parses as
            // 12.345 and decimal.Round's default to-even rounding gives 12.34.
            if (decimal.TryParse(GetElementString(pFieldName).Replace('.', ','), out ret))
            {
                return decimal.Round(ret, pDecimalRound);
            }
            else
            {
                return pValueToReturnIfError;
            }
        }

        /// <summary>
        /// Only whole numbers from -128 to 127 parse; "200" gives the fallback.
        /// </summary>
        public sbyte GetElementSByte(string pFieldName, sbyte pValueToReturnIfError = -1)
        {
            sbyte ret;
            if (sbyte.TryParse(GetElementString(pFieldName), out ret))
            {
                return ret;
            }
            else
            {
                return pValueToReturnIfError;
            }
        }

        /// <summary>
        /// Parses with the caller's style and culture, without the dot swap or the rounding of the
        /// other overload.
        /// </summary>
        public decimal GetElementDecimal(string pFieldName, System.Globalization.NumberStyles pNumberStyle, IFormatProvider pFormatProvider, decimal pValueToReturnIfError = -1)
        {
            decimal ret;
            if (decimal.TryParse(GetElementString(pFieldName), pNumberStyle, pFormatProvider, out ret))
            {
                return ret;
            }
            else
            {
                return pValueToReturnIfError;
            }
        }

        /// <summary>
        /// The field name is looked up as given, while stored keys are upper case. The fallback is
        /// returned only when the field has no non-empty map; a map without the key gives null.
        /// </summary>
        public XElement GetProductXElement(string pFieldName, string pIndex, XElement pValueToReturnIfError = null)
        {
            Dictionary<string, XElement> dicElements;


            if (dicXmlElements.TryGetValue(pFieldName, out dicElements) && dicElements.Count > 0)
            {
                XElement foundElement;
                if (dicElements.TryGetValue(pIndex, out foundElement))
                {
                    return foundElement;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return pValueToReturnIfError;
            }
        }

        public List<XElement> GetProductXElements(string pFieldName, List<XElement> pValueToReturnIfError = null)
        {
            Dictionary<string, XElement> dicElements;
            if (dicXmlElements.TryGetValue(pFieldName, out dicElements))
            {
                if (dicElements.Count > 0)
                {
                    return dicElements.Select(d => d.Value).ToList();
                }
                else
                {
                    return new List<XElement>();
                }
            }
            else
            {
                return pValueToReturnIfError;
            }

        }

        /// <summary>
        /// Finds the child field config whose ParentName matches pFieldName case-insensitively and
        /// whose Name equals pFieldNameOfTheChild exactly. It evaluates that config against the
        /// indexed element and returns the element with the first value. On any miss, including a
        /// field with only a default, it returns the default pair with both parts null.
        /// </summary>
        public KeyValuePair<XElement, string> GetProductXElementChildsXElementString(string pFieldName, string pIndex, string pFieldNameOfTheChild)
        {
            Dictionary<string, XElement> dicElements;
            XElement selectedElement;
            if (dicXmlElements.TryGetValue(pFieldName.ToUpper(), out dicElements) && dicElements.Count > 0)
            {
                if (dicElements.TryGetValue(pIndex, out selectedElement))
                {
                    XElement fieldConfig = this.xmlProviderConfig.Element("Fields")
                        .XPathSelectElement("Field[" + ParentNameUpper + " = '"
                        + pFieldName.ToUpper() + "' and Name='" + pFieldNameOfTheChild + "']");

                    if (fieldConfig != null)
                    {
                        OnixProductElementValues oValues
                        = getFieldValues_Xpath(selectedElement, fieldConfig, "xpath", "DefaultValue");

                        if (oValues != null && oValues.lsValues != null && oValues.lsValues.Count > 0)
                        {
                            return new KeyValuePair<XElement, string>(selectedElement, oValues.lsValues[0]);
                        }
                    }
                }
            }

            return new KeyValuePair<XElement, string>();
        }

        /// <summary>
        /// Same lookup as the method above, but it returns all values, then a non-empty default,
        /// and otherwise an empty list.
        /// </summary>
        public List<string> GetProductXElementChildsStrings(string pFieldName, string pIndex, string pFieldNameOfTheChild)
        {
            Dictionary<string, XElement> dicElements;
            XElement selectedElement;
            if (dicXmlElements.TryGetValue(pFieldName.ToUpper(), out dicElements) && dicElements.Count > 0)
            {
                if (dicElements.TryGetValue(pIndex, out selectedElement))
                {

                    XElement fieldConfig = this.xmlProviderConfig.Element("Fields")
                        .XPathSelectElement("Field[" + ParentNameUpper + " = '"
                        + pFieldName.ToUpper() + "' and Name='" + pFieldNameOfTheChild + "']");

                    if (fieldConfig != null)
                    {
                        OnixProductElementValues oValues = getFieldValues_Xpath(selectedElement, fieldConfig, "xpath", "DefaultValue");
                        if (oValues.lsValues.Count > 0)
                        {
                            return oValues.lsValues;
                        }
                        else if (oValues.DefaultValue != string.Empty)
                        {
                            return new List<string> { oValues.DefaultValue };
                        }
                    }
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by a caller are seen by every getter.
        /// </summary>
        public Dictionary<string, OnixProductElementValues> GetDicXmlValues()
        {
            return dicXmlValues;
        }

        

        public Dictionary<string, Dictionary<string, XElement>> GetDicXmlElements()
        {
            return dicXmlElements;
        }
    }
}
