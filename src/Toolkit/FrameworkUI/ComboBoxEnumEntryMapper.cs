using System;
using System.Collections;
using System.Reflection;

using System.Windows.Forms;
using Toolkit.FrameworkUI;
using Toolkit.EWS.Xml.Static;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// This class is responsible for locating devices which are supported within command set
    /// and references staticdefs.xml.  ComboBoxes are loaded with resource strings.
    /// </summary>
    public class ComboBoxEnumEntryMapper
    {
        /// <summary>
        /// Resource string mapper
        /// </summary>
        private ResourceStringMapper _rsm;

        /// <summary>
        /// Constructs a enumeration mapper
        /// </summary>
        public ComboBoxEnumEntryMapper()
        {
        }

        /// <summary>
        /// Constructs a enumeration mapper
        /// </summary>
        /// <param name="rsm">the device stringResources</param>
        public ComboBoxEnumEntryMapper(ResourceStringMapper rsm)
        {
            _rsm = rsm;
        }

        /// <summary>
        /// Processes the combo box list the ComboBox UI by including all device supported 
        /// elements which exist withing XML element the match theKey @typeValue.  
        /// </summary>
        /// <param name="comboBox">the combo box which will receive HTML elements</param>
        /// <param name="typeValue">the command set enumeration key</param>
        /// <param name="typeList">the type list in which to search</param>
        /// <param name="unknown">If tru, include the unknown resource elements in the list, otherwise
        /// not</param>
        public Hashtable ProcessComboBoxList(ComboBox comboBox, short typeValue, object typeList, bool unknown)
        {
            Hashtable hash = new Hashtable();

            if (typeList != null)
            {
                Type tracerType = typeList.GetType();

                // The list is cleared only when typeList is non-null, so with a null typeList the
                // previous items remain.
                comboBox.Items.Clear();
                comboBox.Text = string.Empty;

                //go through and retrieve all SupportedTypes fields 
                //which are ShortType
                FieldInfo[] fieldInfoArray = tracerType.GetFields(BindingFlags.Public | BindingFlags.Instance);
                foreach(FieldInfo fieldInfo in fieldInfoArray)
                {
                    short currentSelectedValue = 0;
                    bool isSupported = true;

                    // Only public fields with an entry in the device string map are offered; all
                    // other fields are skipped.
                    string stringKey = _rsm.GetDSM(fieldInfo.Name);

                    //IF the DeviceStringMap contains the StringKey
                    //AND the Supported[element] name is SpecifiedXXX and XXX is
                    //a property you can get from the object, then 
                    if (stringKey != null)
                    {
                        // A companion bool field named with the "Specified" suffix can hide an
                        // entry; a field without a companion counts as supported.
                        FieldInfo specifiedFieldInfo = tracerType.GetField(fieldInfo.Name + "Specified");
                        if (specifiedFieldInfo != null)
                        {
                            isSupported = (bool)specifiedFieldInfo.GetValue(typeList);
                        }

                        if (isSupported)
                        {
                            if (fieldInfo.FieldType.ToString().Equals("System.SByte"))
                            {
                                SByte sbyteValue = SByte.Parse(fieldInfo.GetValue(typeList).ToString());
                                // The localized text is the hashtable key, so two fields mapping
                                // to the same text make Add throw an ArgumentException.
                                hash.Add(_rsm.GetResource(stringKey), sbyteValue);
                                currentSelectedValue = sbyteValue;
                            }
                            else if (fieldInfo.FieldType.ToString().Equals("System.Int16"))
                            {
                                currentSelectedValue = Int16.Parse(fieldInfo.GetValue(typeList).ToString());
                                hash.Add(_rsm.GetResource(stringKey), currentSelectedValue);
                            }
                            //zeroing out the issupported element indicates
                            //that we do not support [type] element
                            else
                            {
                                // Fields of any type other than sbyte or short are left out of
                                // both the hash and the combo box.
                                isSupported = false;
                            }

                            if (isSupported)
                            {
                                comboBox.Items.Add(_rsm.GetResource(stringKey));
                                //Properly select the combo box item
                                if (currentSelectedValue.Equals(typeValue))
                                    comboBox.SelectedItem = _rsm.GetResource(stringKey);
                            }	
                        }
                    }
                }
            }

            //AFTER items added
            if (comboBox.SelectedItem == null && comboBox.Items.Count > 0)
            {
                // The first item is selected only when the box holds at least one item.
                comboBox.SelectedIndex = 0;
            }

            return hash;
        }

        /// <summary>
        /// Processes the combo box list the ComboBox UI by including all device supported 
        /// elements which exist withing XML element the match the KEY @typeValue.  
        /// </summary>
        /// <param name="comboBox">the combo box which will receive HTML elements</param>
        /// <param name="typeValue">the command set enumeration key</param>
        /// <param name="typeList">the type list in which to search</param>
        /// <param name="unknown">If tru, include the unknown resource elements in the list, otherwise
        /// not</param>
        public Hashtable ProcessComboBoxList(ComboBox comboBox, sbyte typeValue, object typeList, bool unknown)
        {
            // Widening sbyte to short keeps the value, so -1 still compares equal to a short field
            // holding -1.
            return ProcessComboBoxList(comboBox, (short)typeValue, typeList, unknown);
        }

        /// <summary>
        /// Fills the combo box with the two resource strings of a boolean value
        /// and selects the one matching the value.
        /// </summary>
        /// <param name="comboBox">the combo box which will receive the strings</param>
        /// <param name="boolValue">the boolean or sbyte value to select</param>
        /// <param name="strValue">the kind of mapping, OffOn or NoYes</param>
        public void ProcessComboBoxBoolean(ComboBox comboBox, Object boolValue, string strValue)
        {
            // With a strValue other than OffOn or NoYes, the box gets a single null entry and any
            // selection index is 0.
            string[] valueMap = new string[1];

            int index = 0;

            comboBox.Items.Clear();
            comboBox.Text = string.Empty;

            if (strValue.Equals(@"OffOn"))
            {
                valueMap = new string[2];
                valueMap[0] = _rsm.GetResource(@"res_Off");
                valueMap[1] = _rsm.GetResource(@"res_On");
            }
            else if (strValue.Equals(@"NoYes"))
            {
                valueMap = new string[2];
                valueMap[0] = _rsm.GetResource(@"res_No_508");
                valueMap[1] = _rsm.GetResource(@"res_Yes_508");
            }

            comboBox.Items.AddRange(valueMap);

            if (boolValue.GetType().ToString().Equals("System.SByte"))
            {
                // Only the sbyte value 1 counts as true; 0, -1 or 2 all select the first string.
                index = comboBox.FindString((SByte)boolValue == 1 ? valueMap[1] : valueMap[0]);
            }
            else if (boolValue.GetType().ToString().Equals("System.Boolean"))
            {
                index = comboBox.FindString((Boolean)boolValue == true ? valueMap[1] : valueMap[0]);
            }

            comboBox.SelectedIndex = index;
        }


        /// <summary>
        /// Processes data input from a range.
        /// </summary>
        /// <param name="comboBox">the combo box which will receive HTML elements</param>
        /// <param name="comboValue">the command set enumeration key</param>
        /// <param name="dataRangeBegin">begin range</param>
        /// <param name="dataRangeEnd">end range</param>
        public void ProcessComboBoxRange(ComboBox comboBox, Object comboValue, decimal dataRangeBegin, decimal dataRangeEnd)
        {
            // The items are appended without clearing first, so repeated calls add duplicate
            // entries; a range of 1 to 3 adds "1", "2", "3".
            for (decimal i = dataRangeBegin; i <= dataRangeEnd; i++)
            {
                comboBox.Items.Add(i.ToString());
            }

            // FindString matches by prefix, so a value of 1 in a range of 1 to 12 selects "1", the
            // first match, and not "10".
            int index = comboBox.FindString(comboValue.ToString());
            comboBox.SelectedIndex = index;
        }


        /// <summary>
        /// Processes data input from a range.
        /// </summary>
        /// <param name="comboBox">the combo box which will receive HTML elements</param>
        /// <param name="comboValue">the command set enumeration key</param>
        /// <param name="dataList">the data definitions in which represents static information
        /// about a specific data type.
        /// </param>
        public void ProcessComboBoxRange(ComboBox comboBox, Object comboValue, Object dataList)
        {
            // Other types are ignored and the box is left unchanged; a null dataList throws.
            if (dataList.GetType().ToString().Equals(@"Toolkit.EWS.Xml.Static.DataDefinitions"))
            {
                DataDefinitions dataDefs = (DataDefinitions)dataList;

                // Both range ends must be specified, otherwise nothing is added.
                if (dataDefs.dataRangeBeginSpecified && dataDefs.dataRangeEndSpecified)
                {
                    ProcessComboBoxRange(comboBox, comboValue, dataDefs.dataRangeBegin, dataDefs.dataRangeEnd);
                }
            }
        }
    }
}
