/*
 * Builds the print-modes page from whatever the device reports. It fetches a PrintModes object and
 * walks 37 media types in a fixed order. A media type keeps its row only when its list of allowed
 * values is present. Inside a kept row, each of the fusing, transfer, toner and duplex-transfer
 * combo boxes stays only if the device marks that value as specified. Each kept box is handed to
 * _mapper with the current value and its allowed list, and the result is stored in a field for
 * that type and setting. Local flags then decide which column headers stay, and finally the
 * per-type changed flags are cleared and Apply is disabled.
 */
using System.Collections.Generic;
using System.Resources;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Web.Services.Protocols;
using System.Management;
using System.Text;
using Toolkit.EWS.Xml;
using Toolkit.AppTools;
using Toolkit.TeldeDex;
namespace Toolkit.TeldeDex
{
    public partial class PrintModesControl : UserControl, IToolBarItems, IPageSwitch, IDeviceError, INeedsHelp, IRefreshable, IPrintablePage
    {
        /// <summary>
        /// Rebuilds the page from a fresh device read on every call. The method only removes rows,
        /// combo boxes and header labels and never adds any back. A second call on the same control
        /// tree can therefore shrink the layout further, but it cannot bring back anything an
        /// earlier call took away.
        /// </summary>
        private void ProcessUIElements(bool refresh)
        {
            // One flag per column header, all starting false. Each is raised only inside a branch
            // below that keeps and fills a combo box. After the walk, a header label stays only if
            // its flag was raised at least once.
            bool boolFusing = false;
            bool boolTransfer = false;
            bool boolDuplexTransfer = false;
            // Example: suppose the only specified setting in any kept row is Toner on plain paper.
            // Then only boolToner becomes true, and the Fusing, Transfer and DuplexTransfer header
            // labels are removed from panel_Header near the end of the method.
            bool boolToner = false;

            // Asks AppUtilities for the object keyed PrintModes on _theDevice and casts it
            // straight into the field. Failure is reported through the out parameter _error. The
            // cast and the assignment happen before _error is checked, so the field is replaced on
            // every call.
            _printModes = (PrintModes)AppUtilities.GetDynamicObject(_theDevice, "PrintModes", out _error);
            // Everything below reads _printModes. When _error is non-null the whole body is
            // skipped: no captions, no combo boxes, no removals. The changed flags, the restore
            // check box and the Apply button also keep whatever state they already had.
            if (_error == null)
            {
                // The warning header reads from _resourceMgr, whose keys carry the res_ prefix.
                // Media type names and column headers further down read from _rsm instead, so both
                // resource managers must be ready before this method runs.
                label_WarningMessage.Text = _resourceMgr.GetString("res_PM_Header_Warning");
                // The accessible name is given the same string as the visible text, so assistive
                // tools announce exactly what the label shows.
                label_WarningMessage.AccessibleName = _resourceMgr.GetString("res_PM_Header_Warning");
                {
                    //Plain
                    if (_printModes.PlainMediaTypeList != null)
                    {
                        // Reached only when the device sent a list of allowed values for plain
                        // media. The presence of that list, not its contents, is what keeps the
                        // row. The caption and its accessible name both come from the _rsm key
                        // PlainMediaType.
                        label_Plain.Text = _rsm.GetString("PlainMediaType");
                        label_Plain.AccessibleName = _rsm.GetString("PlainMediaType");

                        // From here on PlainMediaType is read without a null check, so the code
                        // relies on the device sending the current-value object whenever it sends
                        // the list. The four settings are decided independently: a specified value
                        // keeps its combo box, an unspecified one removes it from
                        // panel_MediaType_Plain.
                        if (_printModes.PlainMediaType.FusingSpecified)
                        {
                            // One plain row with a specified fusing value is enough to keep the
                            // Fusing column header.
                            boolFusing = true;
                            // Passes the combo box, the device's current fusing value and the
                            // allowed FusingList to _mapper, and keeps the returned object in
                            // _PlainFusingMapper. There is one such field per media type and
                            // setting.
                            _PlainFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Plain, _printModes.PlainMediaType.Fusing, _printModes.PlainMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Plain.Controls.Remove(comboBox_Fusing_Plain);

                        // TransferSpecified false means the device gave no transfer value for
                        // plain media, so the transfer combo box leaves the row instead of showing
                        // an empty choice.
                        if (_printModes.PlainMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            // Same three inputs as the fusing case, drawn from the transfer value
                            // and TransferList. The result goes to the plain-media transfer field.
                            _PlainTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Plain, _printModes.PlainMediaType.Transfer, _printModes.PlainMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Plain.Controls.Remove(comboBox_Transfer_Plain);
                        // Toner is decided on its own. A row can keep toner while dropping
                        // transfer, or the other way round.
                        if (_printModes.PlainMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _PlainTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Plain, _printModes.PlainMediaType.Toner, _printModes.PlainMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Plain.Controls.Remove(comboBox_Toner_Plain);
                        // Duplex transfer is the fourth and last column. Example: if only
                        // DuplexTransferSpecified is true for plain media, the row ends up with a
                        // single combo box.
                        if (_printModes.PlainMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _PlainDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Plain, _printModes.PlainMediaType.DuplexTransfer, _printModes.PlainMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Plain.Controls.Remove(comboBox_DuplexTransfer_Plain);
                    }
                    else
                    {
                        // With no plain-media list the whole row panel is removed from
                        // panel_MediaType_Content, taking its label and all four combo boxes with
                        // it. No header flag is raised on this path.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Plain);
                    }
                    //Light
                    if (_printModes.LightMediaTypeList != null)
                    {
                        // Light media gets a row only because LightMediaTypeList is non-null. Its
                        // caption text and accessible name come from the _rsm key LightMediaType.
                        label_Light.Text = _rsm.GetString("LightMediaType");
                        label_Light.AccessibleName = _rsm.GetString("LightMediaType");

                        // LightMediaType is dereferenced directly from here on. The fusing box
                        // stays in panel_MediaType_Light only when a fusing value was marked as
                        // specified.
                        if (_printModes.LightMediaType.FusingSpecified)
                        {
                            // Light media raises the shared fusing flag that the plain row may
                            // already have set; raising it again changes nothing.
                            boolFusing = true;
                            // The light row's fusing box is filled from
                            // LightMediaTypeList.FusingList around the current light fusing value,
                            // and the mapper is stored in _LightFusingMapper.
                            _LightFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Light, _printModes.LightMediaType.Fusing, _printModes.LightMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Light.Controls.Remove(comboBox_Fusing_Light);

                        // An unspecified transfer value for light media removes only the transfer
                        // combo box; the rest of the row is untouched.
                        if (_printModes.LightMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _LightTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Light, _printModes.LightMediaType.Transfer, _printModes.LightMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Light.Controls.Remove(comboBox_Transfer_Light);
                        // Toner for light media follows the same keep-or-remove rule, independent
                        // of the fusing and transfer outcomes above.
                        if (_printModes.LightMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _LightTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Light, _printModes.LightMediaType.Toner, _printModes.LightMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Light.Controls.Remove(comboBox_Toner_Light);
                        // A specified duplex transfer value raises boolDuplexTransfer, so the
                        // DuplexTransfer header stays even if no other row has one.
                        if (_printModes.LightMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _LightDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Light, _printModes.LightMediaType.DuplexTransfer, _printModes.LightMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Light.Controls.Remove(comboBox_DuplexTransfer_Light);
                    }
                    else
                    {
                        // A missing light list drops the entire light panel. The content panel
                        // simply holds one fewer row.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Light);
                    }
                    //Intermediate
                    if (_printModes.IntermediateMediaTypeList != null)
                    {
                        // The intermediate row survives because its list is present. It is
                        // captioned from the _rsm key IntermediateMediaType.
                        label_Intermediate.Text = _rsm.GetString("IntermediateMediaType");
                        label_Intermediate.AccessibleName = _rsm.GetString("IntermediateMediaType");

                        // Each of the four intermediate settings is checked in the same order as
                        // the column headers are decided at the end: fusing, transfer, toner,
                        // duplex transfer.
                        if (_printModes.IntermediateMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            // The mapper for intermediate fusing is built from the current value
                            // and FusingList and kept in its own field, separate from the other
                            // types' mappers.
                            _IntermediateFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Intermediate, _printModes.IntermediateMediaType.Fusing, _printModes.IntermediateMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Intermediate.Controls.Remove(comboBox_Fusing_Intermediate);

                        // No transfer value for intermediate media means its transfer combo box is
                        // removed from panel_MediaType_Intermediate.
                        if (_printModes.IntermediateMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _IntermediateTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Intermediate, _printModes.IntermediateMediaType.Transfer, _printModes.IntermediateMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Intermediate.Controls.Remove(comboBox_Transfer_Intermediate);
                        // Intermediate toner is kept and mapped only when TonerSpecified is true.
                        if (_printModes.IntermediateMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _IntermediateTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Intermediate, _printModes.IntermediateMediaType.Toner, _printModes.IntermediateMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Intermediate.Controls.Remove(comboBox_Toner_Intermediate);
                        // Intermediate duplex transfer follows the same pattern and also feeds the
                        // shared duplex header flag.
                        if (_printModes.IntermediateMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _IntermediateDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Intermediate, _printModes.IntermediateMediaType.DuplexTransfer, _printModes.IntermediateMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Intermediate.Controls.Remove(comboBox_DuplexTransfer_Intermediate);
                    }
                    else
                    {
                        // When the device sends no intermediate list, the intermediate panel is
                        // removed from the content panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Intermediate);
                    }
                    //MidWeight
                    if (_printModes.MidWeightMediaTypeList != null)
                    {
                        // The mid-weight row is shown because MidWeightMediaTypeList is non-null.
                        // Its caption key is MidWeightMediaType.
                        label_MidWeight.Text = _rsm.GetString("MidWeightMediaType");
                        label_MidWeight.AccessibleName = _rsm.GetString("MidWeightMediaType");

                        // MidWeightMediaType must be non-null here, since its Specified properties
                        // are read without a guard.
                        if (_printModes.MidWeightMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            // Builds the mid-weight fusing mapper from the device's current value
                            // and its allowed list.
                            _MidWeightFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_MidWeight, _printModes.MidWeightMediaType.Fusing, _printModes.MidWeightMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_MidWeight.Controls.Remove(comboBox_Fusing_MidWeight);

                        // Mid-weight transfer is kept only with a specified value; otherwise its
                        // combo box is removed.
                        if (_printModes.MidWeightMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _MidWeightTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_MidWeight, _printModes.MidWeightMediaType.Transfer, _printModes.MidWeightMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_MidWeight.Controls.Remove(comboBox_Transfer_MidWeight);
                        // Mid-weight toner is decided independently of the other three settings.
                        if (_printModes.MidWeightMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _MidWeightTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_MidWeight, _printModes.MidWeightMediaType.Toner, _printModes.MidWeightMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_MidWeight.Controls.Remove(comboBox_Toner_MidWeight);
                        // Mid-weight duplex transfer is kept and mapped, or removed, on the same
                        // rule.
                        if (_printModes.MidWeightMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _MidWeightDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_MidWeight, _printModes.MidWeightMediaType.DuplexTransfer, _printModes.MidWeightMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_MidWeight.Controls.Remove(comboBox_DuplexTransfer_MidWeight);
                    }
                    else
                    {
                        // No mid-weight list removes the whole mid-weight panel from
                        // panel_MediaType_Content.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_MidWeight);
                    }
                    //Heavy
                    if (_printModes.HeavyMediaTypeList != null)
                    {
                        // The heavy row is kept because its list arrived. Its caption comes from
                        // the _rsm key HeavyMediaType.
                        label_Heavy.Text = _rsm.GetString("HeavyMediaType");
                        label_Heavy.AccessibleName = _rsm.GetString("HeavyMediaType");

                        // A specified heavy fusing value keeps comboBox_Fusing_Heavy; an
                        // unspecified one removes it from panel_MediaType_Heavy.
                        if (_printModes.HeavyMediaType.FusingSpecified)
                        {
                            // Builds the heavy fusing mapper from the current fusing value and the
                            // allowed FusingList, storing it in _HeavyFusingMapper.
                            _HeavyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Heavy, _printModes.HeavyMediaType.Fusing, _printModes.HeavyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Heavy.Controls.Remove(comboBox_Fusing_Heavy);

                        // Heavy transfer raises boolTransfer and keeps its combo box only when
                        // TransferSpecified is true.
                        if (_printModes.HeavyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HeavyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Heavy, _printModes.HeavyMediaType.Transfer, _printModes.HeavyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Heavy.Controls.Remove(comboBox_Transfer_Heavy);
                        // Heavy toner is kept and mapped only for a specified value.
                        if (_printModes.HeavyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HeavyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Heavy, _printModes.HeavyMediaType.Toner, _printModes.HeavyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Heavy.Controls.Remove(comboBox_Toner_Heavy);
                        // Heavy duplex transfer raises the duplex header flag when specified.
                        if (_printModes.HeavyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HeavyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Heavy, _printModes.HeavyMediaType.DuplexTransfer, _printModes.HeavyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Heavy.Controls.Remove(comboBox_DuplexTransfer_Heavy);
                    }
                    else
                    {
                        // When the device sends no heavy list, the heavy panel is removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Heavy);
                    }
                    //ExtraHeavy
                    if (_printModes.ExtraHeavyMediaTypeList != null)
                    {
                        // The extra-heavy row exists only because ExtraHeavyMediaTypeList is
                        // non-null. Its caption key is ExtraHeavyMediaType.
                        label_ExtraHeavy.Text = _rsm.GetString("ExtraHeavyMediaType");
                        label_ExtraHeavy.AccessibleName = _rsm.GetString("ExtraHeavyMediaType");

                        // A specified extra-heavy fusing value keeps its combo box; otherwise the
                        // box leaves panel_MediaType_ExtraHeavy.
                        if (_printModes.ExtraHeavyMediaType.FusingSpecified)
                        {
                            // Builds the extra-heavy fusing mapper from the current value and
                            // FusingList, kept in _ExtraHeavyFusingMapper.
                            _ExtraHeavyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_ExtraHeavy, _printModes.ExtraHeavyMediaType.Fusing, _printModes.ExtraHeavyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavy.Controls.Remove(comboBox_Fusing_ExtraHeavy);

                        // Extra-heavy transfer is kept and mapped, raising boolTransfer, only when
                        // specified.
                        if (_printModes.ExtraHeavyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _ExtraHeavyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_ExtraHeavy, _printModes.ExtraHeavyMediaType.Transfer, _printModes.ExtraHeavyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavy.Controls.Remove(comboBox_Transfer_ExtraHeavy);
                        // Extra-heavy toner follows the same rule and raises boolToner when kept.
                        if (_printModes.ExtraHeavyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _ExtraHeavyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_ExtraHeavy, _printModes.ExtraHeavyMediaType.Toner, _printModes.ExtraHeavyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavy.Controls.Remove(comboBox_Toner_ExtraHeavy);
                        // Extra-heavy duplex transfer is kept only with a specified value.
                        if (_printModes.ExtraHeavyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _ExtraHeavyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_ExtraHeavy, _printModes.ExtraHeavyMediaType.DuplexTransfer, _printModes.ExtraHeavyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavy.Controls.Remove(comboBox_DuplexTransfer_ExtraHeavy);
                    }
                    else
                    {
                        // No extra-heavy list removes the extra-heavy panel as a whole.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_ExtraHeavy);
                    }
                    //MidWeightGlossy
                    if (_printModes.MidWeightGlossyMediaTypeList != null)
                    {
                        // The mid-weight glossy row is captioned from MidWeightGlossyMediaType and
                        // shown because its list is present.
                        label_MidWeightGlossy.Text = _rsm.GetString("MidWeightGlossyMediaType");
                        label_MidWeightGlossy.AccessibleName = _rsm.GetString("MidWeightGlossyMediaType");

                        // Mid-weight glossy fusing keeps its combo box and raises boolFusing only
                        // when FusingSpecified is true.
                        if (_printModes.MidWeightGlossyMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _MidWeightGlossyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_MidWeightGlossy, _printModes.MidWeightGlossyMediaType.Fusing, _printModes.MidWeightGlossyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_MidWeightGlossy.Controls.Remove(comboBox_Fusing_MidWeightGlossy);
                        // Mid-weight glossy transfer is decided on its own. An unspecified value
                        // removes just that combo box.
                        if (_printModes.MidWeightGlossyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _MidWeightGlossyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_MidWeightGlossy, _printModes.MidWeightGlossyMediaType.Transfer, _printModes.MidWeightGlossyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_MidWeightGlossy.Controls.Remove(comboBox_Transfer_MidWeightGlossy);
                        // Mid-weight glossy toner is kept and mapped only for a specified value.
                        if (_printModes.MidWeightGlossyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _MidWeightGlossyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_MidWeightGlossy, _printModes.MidWeightGlossyMediaType.Toner, _printModes.MidWeightGlossyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_MidWeightGlossy.Controls.Remove(comboBox_Toner_MidWeightGlossy);
                        // Mid-weight glossy duplex transfer is the last of its four checks.
                        if (_printModes.MidWeightGlossyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _MidWeightGlossyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_MidWeightGlossy, _printModes.MidWeightGlossyMediaType.DuplexTransfer, _printModes.MidWeightGlossyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_MidWeightGlossy.Controls.Remove(comboBox_DuplexTransfer_MidWeightGlossy);
                    }
                    else
                    {
                        // Without a mid-weight glossy list, the whole panel for that type is
                        // removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_MidWeightGlossy);
                    }
                    //HeavyGlossy
                    if (_printModes.HeavyGlossyMediaTypeList != null)
                    {
                        // The heavy glossy row survives because HeavyGlossyMediaTypeList is
                        // non-null. Its caption key is HeavyGlossyMediaType.
                        label_HeavyGlossy.Text = _rsm.GetString("HeavyGlossyMediaType");
                        label_HeavyGlossy.AccessibleName = _rsm.GetString("HeavyGlossyMediaType");

                        // Heavy glossy fusing stays with a specified value and raises the fusing
                        // header flag.
                        if (_printModes.HeavyGlossyMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HeavyGlossyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HeavyGlossy, _printModes.HeavyGlossyMediaType.Fusing, _printModes.HeavyGlossyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HeavyGlossy.Controls.Remove(comboBox_Fusing_HeavyGlossy);
                        // Heavy glossy transfer is kept or removed independently of fusing.
                        if (_printModes.HeavyGlossyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HeavyGlossyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HeavyGlossy, _printModes.HeavyGlossyMediaType.Transfer, _printModes.HeavyGlossyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HeavyGlossy.Controls.Remove(comboBox_Transfer_HeavyGlossy);
                        // Heavy glossy toner follows the same specified-or-remove rule.
                        if (_printModes.HeavyGlossyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HeavyGlossyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HeavyGlossy, _printModes.HeavyGlossyMediaType.Toner, _printModes.HeavyGlossyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HeavyGlossy.Controls.Remove(comboBox_Toner_HeavyGlossy);
                        // Heavy glossy duplex transfer is mapped from DuplexTransferList when
                        // specified.
                        if (_printModes.HeavyGlossyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HeavyGlossyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HeavyGlossy, _printModes.HeavyGlossyMediaType.DuplexTransfer, _printModes.HeavyGlossyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HeavyGlossy.Controls.Remove(comboBox_DuplexTransfer_HeavyGlossy);
                    }
                    else
                    {
                        // A missing heavy glossy list removes panel_MediaType_HeavyGlossy from the
                        // content panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HeavyGlossy);
                    }
                    //ExtraHeavyGlossy
                    if (_printModes.ExtraHeavyGlossyMediaTypeList != null)
                    {
                        // The extra-heavy glossy row is kept because its list arrived and is
                        // captioned from ExtraHeavyGlossyMediaType.
                        label_ExtraHeavyGlossy.Text = _rsm.GetString("ExtraHeavyGlossyMediaType");
                        label_ExtraHeavyGlossy.AccessibleName = _rsm.GetString("ExtraHeavyGlossyMediaType");

                        // Extra-heavy glossy fusing keeps its combo box and raises boolFusing only
                        // when specified.
                        if (_printModes.ExtraHeavyGlossyMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _ExtraHeavyGlossyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_ExtraHeavyGlossy, _printModes.ExtraHeavyGlossyMediaType.Fusing, _printModes.ExtraHeavyGlossyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavyGlossy.Controls.Remove(comboBox_Fusing_ExtraHeavyGlossy);
                        // Extra-heavy glossy transfer is kept only for a specified value.
                        if (_printModes.ExtraHeavyGlossyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _ExtraHeavyGlossyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_ExtraHeavyGlossy, _printModes.ExtraHeavyGlossyMediaType.Transfer, _printModes.ExtraHeavyGlossyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavyGlossy.Controls.Remove(comboBox_Transfer_ExtraHeavyGlossy);
                        // Extra-heavy glossy toner is decided separately and raises boolToner when
                        // kept.
                        if (_printModes.ExtraHeavyGlossyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _ExtraHeavyGlossyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_ExtraHeavyGlossy, _printModes.ExtraHeavyGlossyMediaType.Toner, _printModes.ExtraHeavyGlossyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavyGlossy.Controls.Remove(comboBox_Toner_ExtraHeavyGlossy);
                        // Extra-heavy glossy duplex transfer is kept and mapped, or removed, on
                        // the same rule.
                        if (_printModes.ExtraHeavyGlossyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _ExtraHeavyGlossyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_ExtraHeavyGlossy, _printModes.ExtraHeavyGlossyMediaType.DuplexTransfer, _printModes.ExtraHeavyGlossyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_ExtraHeavyGlossy.Controls.Remove(comboBox_DuplexTransfer_ExtraHeavyGlossy);
                    }
                    else
                    {
                        // No extra-heavy glossy list removes that row's panel entirely.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_ExtraHeavyGlossy);
                    }
                    //CardGlossy
                    if (_printModes.CardGlossyMediaTypeList != null)
                    {
                        // The card glossy row is shown because CardGlossyMediaTypeList is
                        // non-null. Its caption key is CardGlossyMediaType.
                        label_CardGlossy.Text = _rsm.GetString("CardGlossyMediaType");
                        label_CardGlossy.AccessibleName = _rsm.GetString("CardGlossyMediaType");

                        // Card glossy fusing is mapped and raises the fusing header flag only when
                        // FusingSpecified is true.
                        if (_printModes.CardGlossyMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _CardGlossyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_CardGlossy, _printModes.CardGlossyMediaType.Fusing, _printModes.CardGlossyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_CardGlossy.Controls.Remove(comboBox_Fusing_CardGlossy);
                        // Card glossy transfer is kept or removed independently of the other
                        // columns.
                        if (_printModes.CardGlossyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _CardGlossyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_CardGlossy, _printModes.CardGlossyMediaType.Transfer, _printModes.CardGlossyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_CardGlossy.Controls.Remove(comboBox_Transfer_CardGlossy);
                        // Card glossy toner keeps its combo box only for a specified value.
                        if (_printModes.CardGlossyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _CardGlossyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_CardGlossy, _printModes.CardGlossyMediaType.Toner, _printModes.CardGlossyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_CardGlossy.Controls.Remove(comboBox_Toner_CardGlossy);
                        // Card glossy duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.CardGlossyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _CardGlossyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_CardGlossy, _printModes.CardGlossyMediaType.DuplexTransfer, _printModes.CardGlossyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_CardGlossy.Controls.Remove(comboBox_DuplexTransfer_CardGlossy);
                    }
                    else
                    {
                        // Without a card glossy list, panel_MediaType_CardGlossy is removed from
                        // the content panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_CardGlossy);
                    }
                    //Letterhead
                    if (_printModes.LetterheadMediaTypeList != null)
                    {
                        // The letterhead row survives because its list is present and is captioned
                        // from LetterheadMediaType.
                        label_Letterhead.Text = _rsm.GetString("LetterheadMediaType");
                        label_Letterhead.AccessibleName = _rsm.GetString("LetterheadMediaType");

                        // LetterheadMediaType is read without a guard. Its fusing box stays only
                        // when a fusing value was specified.
                        if (_printModes.LetterheadMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _LetterheadFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Letterhead, _printModes.LetterheadMediaType.Fusing, _printModes.LetterheadMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Letterhead.Controls.Remove(comboBox_Fusing_Letterhead);

                        // Letterhead transfer is kept and mapped only with a specified value.
                        if (_printModes.LetterheadMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _LetterheadTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Letterhead, _printModes.LetterheadMediaType.Transfer, _printModes.LetterheadMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Letterhead.Controls.Remove(comboBox_Transfer_Letterhead);
                        // Letterhead toner is decided on its own and raises boolToner when kept.
                        if (_printModes.LetterheadMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _LetterheadTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Letterhead, _printModes.LetterheadMediaType.Toner, _printModes.LetterheadMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Letterhead.Controls.Remove(comboBox_Toner_Letterhead);
                        // Letterhead duplex transfer follows the same rule as the other three
                        // settings.
                        if (_printModes.LetterheadMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _LetterheadDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Letterhead, _printModes.LetterheadMediaType.DuplexTransfer, _printModes.LetterheadMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Letterhead.Controls.Remove(comboBox_DuplexTransfer_Letterhead);
                    }
                    else
                    {
                        // A missing letterhead list drops the letterhead panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Letterhead);
                    }
                    //Preprinted
                    if (_printModes.PreprintedMediaTypeList != null)
                    {
                        // The preprinted row is kept because PreprintedMediaTypeList is non-null.
                        // Its caption key is PreprintedMediaType.
                        label_Preprinted.Text = _rsm.GetString("PreprintedMediaType");
                        label_Preprinted.AccessibleName = _rsm.GetString("PreprintedMediaType");

                        // Preprinted fusing stays and raises boolFusing only with a specified
                        // value.
                        if (_printModes.PreprintedMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _PreprintedFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Preprinted, _printModes.PreprintedMediaType.Fusing, _printModes.PreprintedMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Preprinted.Controls.Remove(comboBox_Fusing_Preprinted);

                        // Preprinted transfer is removed from panel_MediaType_Preprinted when no
                        // value was specified.
                        if (_printModes.PreprintedMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _PreprintedTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Preprinted, _printModes.PreprintedMediaType.Transfer, _printModes.PreprintedMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Preprinted.Controls.Remove(comboBox_Transfer_Preprinted);
                        // Preprinted toner is kept and mapped independently of the other settings.
                        if (_printModes.PreprintedMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _PreprintedTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Preprinted, _printModes.PreprintedMediaType.Toner, _printModes.PreprintedMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Preprinted.Controls.Remove(comboBox_Toner_Preprinted);
                        // Preprinted duplex transfer raises the duplex header flag when kept.
                        if (_printModes.PreprintedMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _PreprintedDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Preprinted, _printModes.PreprintedMediaType.DuplexTransfer, _printModes.PreprintedMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Preprinted.Controls.Remove(comboBox_DuplexTransfer_Preprinted);
                    }
                    else
                    {
                        // Without a preprinted list the preprinted panel is removed from the
                        // content panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Preprinted);
                    }
                    //Prepunched
                    if (_printModes.PrepunchedMediaTypeList != null)
                    {
                        // The prepunched row is captioned from PrepunchedMediaType and kept
                        // because its list arrived.
                        label_Prepunched.Text = _rsm.GetString("PrepunchedMediaType");
                        label_Prepunched.AccessibleName = _rsm.GetString("PrepunchedMediaType");

                        // Prepunched fusing is mapped only when FusingSpecified is true; otherwise
                        // its combo box is removed.
                        if (_printModes.PrepunchedMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _PrepunchedFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Prepunched, _printModes.PrepunchedMediaType.Fusing, _printModes.PrepunchedMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Prepunched.Controls.Remove(comboBox_Fusing_Prepunched);

                        // Prepunched transfer follows the same keep-or-remove rule.
                        if (_printModes.PrepunchedMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _PrepunchedTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Prepunched, _printModes.PrepunchedMediaType.Transfer, _printModes.PrepunchedMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Prepunched.Controls.Remove(comboBox_Transfer_Prepunched);
                        // Prepunched toner raises boolToner only when its value was specified.
                        if (_printModes.PrepunchedMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _PrepunchedTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Prepunched, _printModes.PrepunchedMediaType.Toner, _printModes.PrepunchedMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Prepunched.Controls.Remove(comboBox_Toner_Prepunched);
                        // Prepunched duplex transfer is kept and mapped from DuplexTransferList
                        // when specified.
                        if (_printModes.PrepunchedMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _PrepunchedDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Prepunched, _printModes.PrepunchedMediaType.DuplexTransfer, _printModes.PrepunchedMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Prepunched.Controls.Remove(comboBox_DuplexTransfer_Prepunched);
                    }
                    else
                    {
                        // A missing prepunched list removes panel_MediaType_Prepunched.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Prepunched);
                    }
                    //Colored
                    if (_printModes.ColoredMediaTypeList != null)
                    {
                        // The colored row is kept because ColoredMediaTypeList is non-null. Its
                        // caption key is ColoredMediaType.
                        label_Colored.Text = _rsm.GetString("ColoredMediaType");
                        label_Colored.AccessibleName = _rsm.GetString("ColoredMediaType");

                        // Colored fusing keeps its combo box and raises boolFusing only with a
                        // specified value.
                        if (_printModes.ColoredMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _ColoredFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Colored, _printModes.ColoredMediaType.Fusing, _printModes.ColoredMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Colored.Controls.Remove(comboBox_Fusing_Colored);

                        // Colored transfer is kept only when specified. Its mapper is stored in
                        // _ColorTransferMapper.
                        if (_printModes.ColoredMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            // The mapper is built from the colored current transfer value and
                            // TransferList.
                            _ColorTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Colored, _printModes.ColoredMediaType.Transfer, _printModes.ColoredMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Colored.Controls.Remove(comboBox_Transfer_Colored);
                        // Colored toner is decided independently. When kept, its mapper goes to
                        // _ColorTonerMapper.
                        if (_printModes.ColoredMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _ColorTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Colored, _printModes.ColoredMediaType.Toner, _printModes.ColoredMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Colored.Controls.Remove(comboBox_Toner_Colored);
                        // Colored duplex transfer is kept and mapped into
                        // _ColorDuplexTransferMapper when specified.
                        if (_printModes.ColoredMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _ColorDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Colored, _printModes.ColoredMediaType.DuplexTransfer, _printModes.ColoredMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Colored.Controls.Remove(comboBox_DuplexTransfer_Colored);
                    }
                    else
                    {
                        // Without a colored list the colored panel is removed from the content
                        // panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Colored);
                    }
                    //Labels
                    if (_printModes.LabelsMediaTypeList != null)
                    {
                        // The labels row survives because LabelsMediaTypeList is present and is
                        // captioned from LabelsMediaType.
                        label_Labels.Text = _rsm.GetString("LabelsMediaType");
                        label_Labels.AccessibleName = _rsm.GetString("LabelsMediaType");

                        // Labels fusing stays with a specified value and raises the fusing header
                        // flag.
                        if (_printModes.LabelsMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _LabelsFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Labels, _printModes.LabelsMediaType.Fusing, _printModes.LabelsMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Labels.Controls.Remove(comboBox_Fusing_Labels);

                        // Labels transfer is kept or removed on its own TransferSpecified value.
                        if (_printModes.LabelsMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _LabelsTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Labels, _printModes.LabelsMediaType.Transfer, _printModes.LabelsMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Labels.Controls.Remove(comboBox_Transfer_Labels);
                        // Labels toner keeps its combo box only for a specified value.
                        if (_printModes.LabelsMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _LabelsTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Labels, _printModes.LabelsMediaType.Toner, _printModes.LabelsMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Labels.Controls.Remove(comboBox_Toner_Labels);
                        // Labels duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.LabelsMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _LabelsDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Labels, _printModes.LabelsMediaType.DuplexTransfer, _printModes.LabelsMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Labels.Controls.Remove(comboBox_DuplexTransfer_Labels);
                    }
                    else
                    {
                        // A missing labels list removes panel_MediaType_Labels entirely.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Labels);
                    }
                    //Envelope
                    if (_printModes.EnvelopeMediaTypeList != null)
                    {
                        // The envelope row is kept because its list is present. Its caption key is
                        // EnvelopeMediaType.
                        label_Envelope.Text = _rsm.GetString("EnvelopeMediaType");
                        label_Envelope.AccessibleName = _rsm.GetString("EnvelopeMediaType");

                        // Envelope fusing is mapped and raises boolFusing only when
                        // FusingSpecified is true.
                        if (_printModes.EnvelopeMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _EnvelopeFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Envelope, _printModes.EnvelopeMediaType.Fusing, _printModes.EnvelopeMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Envelope.Controls.Remove(comboBox_Fusing_Envelope);

                        // Envelope transfer is kept only with a specified value; otherwise only
                        // that combo box goes.
                        if (_printModes.EnvelopeMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _EnvelopeTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Envelope, _printModes.EnvelopeMediaType.Transfer, _printModes.EnvelopeMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Envelope.Controls.Remove(comboBox_Transfer_Envelope);
                        // Envelope toner follows the same rule and raises boolToner when kept.
                        if (_printModes.EnvelopeMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _EnvelopeTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Envelope, _printModes.EnvelopeMediaType.Toner, _printModes.EnvelopeMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Envelope.Controls.Remove(comboBox_Toner_Envelope);
                        // Envelope duplex transfer is kept and mapped only when specified.
                        if (_printModes.EnvelopeMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _EnvelopeDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Envelope, _printModes.EnvelopeMediaType.DuplexTransfer, _printModes.EnvelopeMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Envelope.Controls.Remove(comboBox_DuplexTransfer_Envelope);
                    }
                    else
                    {
                        // Without an envelope list, the envelope panel is removed from the content
                        // panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Envelope);
                    }
                    //HeavyEnvelope
                    if (_printModes.HeavyEnvelopeMediaTypeList != null)
                    {
                        // The heavy envelope row is captioned from HeavyEnvelopeMediaType and kept
                        // because its list arrived.
                        label_HeavyEnvelope.Text = _rsm.GetString("HeavyEnvelopeMediaType");
                        label_HeavyEnvelope.AccessibleName = _rsm.GetString("HeavyEnvelopeMediaType");

                        // Heavy envelope fusing stays and raises the fusing header flag only for a
                        // specified value.
                        if (_printModes.HeavyEnvelopeMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HeavyEnvelopeFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HeavyEnvelope, _printModes.HeavyEnvelopeMediaType.Fusing, _printModes.HeavyEnvelopeMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HeavyEnvelope.Controls.Remove(comboBox_Fusing_HeavyEnvelope);

                        // Heavy envelope transfer is decided independently of fusing.
                        if (_printModes.HeavyEnvelopeMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HeavyEnvelopeTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HeavyEnvelope, _printModes.HeavyEnvelopeMediaType.Transfer, _printModes.HeavyEnvelopeMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HeavyEnvelope.Controls.Remove(comboBox_Transfer_HeavyEnvelope);
                        // Heavy envelope toner is kept and mapped only when TonerSpecified is
                        // true.
                        if (_printModes.HeavyEnvelopeMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HeavyEnvelopeTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HeavyEnvelope, _printModes.HeavyEnvelopeMediaType.Toner, _printModes.HeavyEnvelopeMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HeavyEnvelope.Controls.Remove(comboBox_Toner_HeavyEnvelope);
                        // Heavy envelope duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HeavyEnvelopeMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HeavyEnvelopeDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HeavyEnvelope, _printModes.HeavyEnvelopeMediaType.DuplexTransfer, _printModes.HeavyEnvelopeMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HeavyEnvelope.Controls.Remove(comboBox_DuplexTransfer_HeavyEnvelope);
                    }
                    else
                    {
                        // A missing heavy envelope list removes that whole panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HeavyEnvelope);
                    }
                    //Rough
                    if (_printModes.RoughMediaTypeList != null)
                    {
                        // The rough row is shown because RoughMediaTypeList is non-null. Its
                        // caption key is RoughMediaType.
                        label_Rough.Text = _rsm.GetString("RoughMediaType");
                        label_Rough.AccessibleName = _rsm.GetString("RoughMediaType");

                        // Rough fusing keeps its combo box and raises boolFusing only with a
                        // specified value.
                        if (_printModes.RoughMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _RoughFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Rough, _printModes.RoughMediaType.Fusing, _printModes.RoughMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Rough.Controls.Remove(comboBox_Fusing_Rough);

                        // Rough transfer is kept only when specified, leaving the other rough
                        // columns unaffected.
                        if (_printModes.RoughMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _RoughTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Rough, _printModes.RoughMediaType.Transfer, _printModes.RoughMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Rough.Controls.Remove(comboBox_Transfer_Rough);
                        // Rough toner follows the same keep-or-remove rule.
                        if (_printModes.RoughMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _RoughTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Rough, _printModes.RoughMediaType.Toner, _printModes.RoughMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Rough.Controls.Remove(comboBox_Toner_Rough);
                        // Rough duplex transfer is mapped from DuplexTransferList when specified.
                        if (_printModes.RoughMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _RoughDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Rough, _printModes.RoughMediaType.DuplexTransfer, _printModes.RoughMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Rough.Controls.Remove(comboBox_DuplexTransfer_Rough);
                    }
                    else
                    {
                        // Without a rough list, panel_MediaType_Rough is removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Rough);
                    }
                    //HeavyRough
                    if (_printModes.HeavyRoughMediaTypeList != null)
                    {
                        // The heavy rough row survives because its list is present and is
                        // captioned from HeavyRoughMediaType.
                        label_HeavyRough.Text = _rsm.GetString("HeavyRoughMediaType");
                        label_HeavyRough.AccessibleName = _rsm.GetString("HeavyRoughMediaType");

                        // Heavy rough fusing is mapped and raises the fusing header flag only when
                        // specified.
                        if (_printModes.HeavyRoughMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HeavyRoughFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HeavyRough, _printModes.HeavyRoughMediaType.Fusing, _printModes.HeavyRoughMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HeavyRough.Controls.Remove(comboBox_Fusing_HeavyRough);

                        // Heavy rough transfer keeps its combo box only with a specified value.
                        if (_printModes.HeavyRoughMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HeavyRoughTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HeavyRough, _printModes.HeavyRoughMediaType.Transfer, _printModes.HeavyRoughMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HeavyRough.Controls.Remove(comboBox_Transfer_HeavyRough);
                        // Heavy rough toner is decided on its own TonerSpecified value.
                        if (_printModes.HeavyRoughMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HeavyRoughTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HeavyRough, _printModes.HeavyRoughMediaType.Toner, _printModes.HeavyRoughMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HeavyRough.Controls.Remove(comboBox_Toner_HeavyRough);
                        // Heavy rough duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HeavyRoughMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HeavyRoughDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HeavyRough, _printModes.HeavyRoughMediaType.DuplexTransfer, _printModes.HeavyRoughMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HeavyRough.Controls.Remove(comboBox_DuplexTransfer_HeavyRough);
                    }
                    else
                    {
                        // A missing heavy rough list removes that row's panel from the content
                        // panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HeavyRough);
                    }
                    //Bond
                    if (_printModes.BondMediaTypeList != null)
                    {
                        // The bond row is kept because BondMediaTypeList is non-null. Its caption
                        // key is BondMediaType.
                        label_Bond.Text = _rsm.GetString("BondMediaType");
                        label_Bond.AccessibleName = _rsm.GetString("BondMediaType");

                        // Bond fusing stays and raises boolFusing only for a specified value.
                        if (_printModes.BondMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _BondFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Bond, _printModes.BondMediaType.Fusing, _printModes.BondMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Bond.Controls.Remove(comboBox_Fusing_Bond);

                        // Bond transfer is kept and mapped only when TransferSpecified is true.
                        if (_printModes.BondMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _BondTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Bond, _printModes.BondMediaType.Transfer, _printModes.BondMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Bond.Controls.Remove(comboBox_Transfer_Bond);
                        // Bond toner is decided independently and raises boolToner when kept.
                        if (_printModes.BondMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _BondTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Bond, _printModes.BondMediaType.Toner, _printModes.BondMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Bond.Controls.Remove(comboBox_Toner_Bond);
                        // Bond duplex transfer follows the same rule as the other three settings.
                        if (_printModes.BondMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _BondDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Bond, _printModes.BondMediaType.DuplexTransfer, _printModes.BondMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Bond.Controls.Remove(comboBox_DuplexTransfer_Bond);
                    }
                    else
                    {
                        // Without a bond list the bond panel is removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Bond);
                    }
                    //Recycled
                    if (_printModes.RecycledMediaTypeList != null)
                    {
                        // The recycled row is captioned from RecycledMediaType and shown because
                        // its list arrived.
                        label_Recycled.Text = _rsm.GetString("RecycledMediaType");
                        label_Recycled.AccessibleName = _rsm.GetString("RecycledMediaType");

                        // Recycled fusing keeps its combo box and raises the fusing header flag
                        // only when specified.
                        if (_printModes.RecycledMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _RecycledFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Recycled, _printModes.RecycledMediaType.Fusing, _printModes.RecycledMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Recycled.Controls.Remove(comboBox_Fusing_Recycled);

                        // Recycled transfer is removed from panel_MediaType_Recycled when no value
                        // was specified.
                        if (_printModes.RecycledMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _RecycledTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Recycled, _printModes.RecycledMediaType.Transfer, _printModes.RecycledMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Recycled.Controls.Remove(comboBox_Transfer_Recycled);
                        // Recycled toner is kept and mapped only for a specified value.
                        if (_printModes.RecycledMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _RecycledTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Recycled, _printModes.RecycledMediaType.Toner, _printModes.RecycledMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Recycled.Controls.Remove(comboBox_Toner_Recycled);
                        // Recycled duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.RecycledMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _RecycledDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Recycled, _printModes.RecycledMediaType.DuplexTransfer, _printModes.RecycledMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Recycled.Controls.Remove(comboBox_DuplexTransfer_Recycled);
                    }
                    else
                    {
                        // A missing recycled list removes the recycled panel entirely.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Recycled);
                    }
                    //Tough
                    if (_printModes.ToughMediaTypeList != null)
                    {
                        // The tough row is kept because ToughMediaTypeList is non-null. Its
                        // caption key is ToughMediaType.
                        label_Tough.Text = _rsm.GetString("ToughMediaType");
                        label_Tough.AccessibleName = _rsm.GetString("ToughMediaType");

                        // Tough fusing is mapped and raises boolFusing only when FusingSpecified
                        // is true.
                        if (_printModes.ToughMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _ToughFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Tough, _printModes.ToughMediaType.Fusing, _printModes.ToughMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Tough.Controls.Remove(comboBox_Fusing_Tough);

                        // Tough transfer is kept or removed on its own.
                        if (_printModes.ToughMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _ToughTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Tough, _printModes.ToughMediaType.Transfer, _printModes.ToughMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Tough.Controls.Remove(comboBox_Transfer_Tough);
                        // Tough toner keeps its combo box only with a specified value.
                        if (_printModes.ToughMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _ToughTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Tough, _printModes.ToughMediaType.Toner, _printModes.ToughMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Tough.Controls.Remove(comboBox_Toner_Tough);
                        // Tough duplex transfer is kept and mapped only when specified.
                        if (_printModes.ToughMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _ToughDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Tough, _printModes.ToughMediaType.DuplexTransfer, _printModes.ToughMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Tough.Controls.Remove(comboBox_DuplexTransfer_Tough);
                    }
                    else
                    {
                        // Without a tough list, panel_MediaType_Tough is removed from the content
                        // panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Tough);
                    }
                    //Transparency
                    if (_printModes.TransparencyMediaTypeList != null)
                    {
                        // The transparency row survives because its list is present and is
                        // captioned from TransparencyMediaType.
                        label_Transparency.Text = _rsm.GetString("TransparencyMediaType");
                        label_Transparency.AccessibleName = _rsm.GetString("TransparencyMediaType");

                        // Transparency fusing stays and raises the fusing header flag only for a
                        // specified value.
                        if (_printModes.TransparencyMediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _TransparencyFusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_Transparency, _printModes.TransparencyMediaType.Fusing, _printModes.TransparencyMediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_Transparency.Controls.Remove(comboBox_Fusing_Transparency);
                        // Transparency transfer is decided independently of fusing.
                        if (_printModes.TransparencyMediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _TransparencyTransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_Transparency, _printModes.TransparencyMediaType.Transfer, _printModes.TransparencyMediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_Transparency.Controls.Remove(comboBox_Transfer_Transparency);
                        // Transparency toner raises boolToner only when its value was specified.
                        if (_printModes.TransparencyMediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _TransparencyTonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_Transparency, _printModes.TransparencyMediaType.Toner, _printModes.TransparencyMediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_Transparency.Controls.Remove(comboBox_Toner_Transparency);
                        // Transparency duplex transfer is mapped from DuplexTransferList when
                        // specified.
                        if (_printModes.TransparencyMediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _TransparencyDuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_Transparency, _printModes.TransparencyMediaType.DuplexTransfer, _printModes.TransparencyMediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_Transparency.Controls.Remove(comboBox_DuplexTransfer_Transparency);
                    }
                    else
                    {
                        // A missing transparency list removes that row's panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_Transparency);
                    }
                    //HPmatte90
                    if (_printModes.HPmatte90MediaTypeList != null)
                    {
                        // The HPmatte90 row is shown because its list is non-null. Its caption key
                        // is HPmatte90MediaType.
                        label_HPmatte90.Text = _rsm.GetString("HPmatte90MediaType");
                        label_HPmatte90.AccessibleName = _rsm.GetString("HPmatte90MediaType");

                        // HPmatte90 fusing keeps its combo box and raises boolFusing only when
                        // specified.
                        if (_printModes.HPmatte90MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPmatte90FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPmatte90, _printModes.HPmatte90MediaType.Fusing, _printModes.HPmatte90MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPmatte90.Controls.Remove(comboBox_Fusing_HPmatte90);

                        // HPmatte90 transfer is kept and mapped only with a specified value.
                        if (_printModes.HPmatte90MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPmatte90TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPmatte90, _printModes.HPmatte90MediaType.Transfer, _printModes.HPmatte90MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte90.Controls.Remove(comboBox_Transfer_HPmatte90);
                        // HPmatte90 toner is decided on its own TonerSpecified value.
                        if (_printModes.HPmatte90MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPmatte90TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPmatte90, _printModes.HPmatte90MediaType.Toner, _printModes.HPmatte90MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPmatte90.Controls.Remove(comboBox_Toner_HPmatte90);
                        // HPmatte90 duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HPmatte90MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPmatte90DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPmatte90, _printModes.HPmatte90MediaType.DuplexTransfer, _printModes.HPmatte90MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte90.Controls.Remove(comboBox_DuplexTransfer_HPmatte90);
                    }
                    else
                    {
                        // Without an HPmatte90 list, its panel is removed from the content panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPmatte90);
                    }
                    //HPmatte105
                    if (_printModes.HPmatte105MediaTypeList != null)
                    {
                        // The HPmatte105 row is kept because its list arrived and is captioned
                        // from HPmatte105MediaType.
                        label_HPmatte105.Text = _rsm.GetString("HPmatte105MediaType");
                        label_HPmatte105.AccessibleName = _rsm.GetString("HPmatte105MediaType");

                        // HPmatte105 fusing is mapped and raises the fusing header flag only when
                        // specified.
                        if (_printModes.HPmatte105MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPmatte105FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPmatte105, _printModes.HPmatte105MediaType.Fusing, _printModes.HPmatte105MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPmatte105.Controls.Remove(comboBox_Fusing_HPmatte105);

                        // HPmatte105 transfer keeps its combo box only for a specified value.
                        if (_printModes.HPmatte105MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPmatte105TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPmatte105, _printModes.HPmatte105MediaType.Transfer, _printModes.HPmatte105MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte105.Controls.Remove(comboBox_Transfer_HPmatte105);
                        // HPmatte105 toner follows the same keep-or-remove rule.
                        if (_printModes.HPmatte105MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPmatte105TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPmatte105, _printModes.HPmatte105MediaType.Toner, _printModes.HPmatte105MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPmatte105.Controls.Remove(comboBox_Toner_HPmatte105);
                        // HPmatte105 duplex transfer is kept and mapped only when specified.
                        if (_printModes.HPmatte105MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPmatte105DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPmatte105, _printModes.HPmatte105MediaType.DuplexTransfer, _printModes.HPmatte105MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte105.Controls.Remove(comboBox_DuplexTransfer_HPmatte105);
                    }
                    else
                    {
                        // A missing HPmatte105 list removes panel_MediaType_HPmatte105.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPmatte105);
                    }
                    //HPmatte120
                    if (_printModes.HPmatte120MediaTypeList != null)
                    {
                        // The HPmatte120 row survives because its list is present. Its caption key
                        // is HPmatte120MediaType.
                        label_HPmatte120.Text = _rsm.GetString("HPmatte120MediaType");
                        label_HPmatte120.AccessibleName = _rsm.GetString("HPmatte120MediaType");

                        // HPmatte120 fusing stays and raises boolFusing only with a specified
                        // value.
                        if (_printModes.HPmatte120MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPmatte120FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPmatte120, _printModes.HPmatte120MediaType.Fusing, _printModes.HPmatte120MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPmatte120.Controls.Remove(comboBox_Fusing_HPmatte120);

                        // HPmatte120 transfer is decided independently of the other columns.
                        if (_printModes.HPmatte120MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPmatte120TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPmatte120, _printModes.HPmatte120MediaType.Transfer, _printModes.HPmatte120MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte120.Controls.Remove(comboBox_Transfer_HPmatte120);
                        // HPmatte120 toner raises boolToner only when specified.
                        if (_printModes.HPmatte120MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPmatte120TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPmatte120, _printModes.HPmatte120MediaType.Toner, _printModes.HPmatte120MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPmatte120.Controls.Remove(comboBox_Toner_HPmatte120);
                        // HPmatte120 duplex transfer is mapped from its allowed list when
                        // specified.
                        if (_printModes.HPmatte120MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPmatte120DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPmatte120, _printModes.HPmatte120MediaType.DuplexTransfer, _printModes.HPmatte120MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte120.Controls.Remove(comboBox_DuplexTransfer_HPmatte120);
                    }
                    else
                    {
                        // Without an HPmatte120 list, that panel is removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPmatte120);
                    }
                    //HPmatte160
                    if (_printModes.HPmatte160MediaTypeList != null)
                    {
                        // The HPmatte160 row is captioned from HPmatte160MediaType and kept
                        // because its list is non-null.
                        label_HPmatte160.Text = _rsm.GetString("HPmatte160MediaType");
                        label_HPmatte160.AccessibleName = _rsm.GetString("HPmatte160MediaType");

                        // HPmatte160 fusing keeps its combo box and raises the fusing header flag
                        // only when specified.
                        if (_printModes.HPmatte160MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPmatte160FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPmatte160, _printModes.HPmatte160MediaType.Fusing, _printModes.HPmatte160MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPmatte160.Controls.Remove(comboBox_Fusing_HPmatte160);

                        // HPmatte160 transfer is kept and mapped only with a specified value.
                        if (_printModes.HPmatte160MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPmatte160TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPmatte160, _printModes.HPmatte160MediaType.Transfer, _printModes.HPmatte160MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte160.Controls.Remove(comboBox_Transfer_HPmatte160);
                        // HPmatte160 toner is decided on its own.
                        if (_printModes.HPmatte160MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPmatte160TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPmatte160, _printModes.HPmatte160MediaType.Toner, _printModes.HPmatte160MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPmatte160.Controls.Remove(comboBox_Toner_HPmatte160);
                        // HPmatte160 duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HPmatte160MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPmatte160DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPmatte160, _printModes.HPmatte160MediaType.DuplexTransfer, _printModes.HPmatte160MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte160.Controls.Remove(comboBox_DuplexTransfer_HPmatte160);
                    }
                    else
                    {
                        // A missing HPmatte160 list removes panel_MediaType_HPmatte160.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPmatte160);
                    }
                    //HPsupermatte160
                    if (_printModes.HPsupermatte160MediaTypeList != null)
                    {
                        // The HPsupermatte160 row is kept because its list arrived. Its caption
                        // key is HPsupermatte160MediaType.
                        label_HPsupermatte160.Text = _rsm.GetString("HPsupermatte160MediaType");
                        label_HPsupermatte160.AccessibleName = _rsm.GetString("HPsupermatte160MediaType");

                        // HPsupermatte160 fusing is mapped and raises boolFusing only when
                        // FusingSpecified is true.
                        if (_printModes.HPsupermatte160MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPsupermatte160FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPsupermatte160, _printModes.HPsupermatte160MediaType.Fusing, _printModes.HPsupermatte160MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPsupermatte160.Controls.Remove(comboBox_Fusing_HPsupermatte160);

                        // HPsupermatte160 transfer keeps its combo box only for a specified value.
                        if (_printModes.HPsupermatte160MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPsupermatte160TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPsupermatte160, _printModes.HPsupermatte160MediaType.Transfer, _printModes.HPsupermatte160MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPsupermatte160.Controls.Remove(comboBox_Transfer_HPsupermatte160);
                        // HPsupermatte160 toner follows the same rule.
                        if (_printModes.HPsupermatte160MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPsupermatte160TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPsupermatte160, _printModes.HPsupermatte160MediaType.Toner, _printModes.HPsupermatte160MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPsupermatte160.Controls.Remove(comboBox_Toner_HPsupermatte160);
                        // HPsupermatte160 duplex transfer is kept and mapped only when specified.
                        if (_printModes.HPsupermatte160MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPsupermatte160DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPsupermatte160, _printModes.HPsupermatte160MediaType.DuplexTransfer, _printModes.HPsupermatte160MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPsupermatte160.Controls.Remove(comboBox_DuplexTransfer_HPsupermatte160);
                    }
                    else
                    {
                        // Without an HPsupermatte160 list, its panel is removed from the content
                        // panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPsupermatte160);
                    }
                    //HPmatte200
                    if (_printModes.HPmatte200MediaTypeList != null)
                    {
                        // The HPmatte200 row is shown because its list is non-null and is
                        // captioned from HPmatte200MediaType.
                        label_HPmatte200.Text = _rsm.GetString("HPmatte200MediaType");
                        label_HPmatte200.AccessibleName = _rsm.GetString("HPmatte200MediaType");

                        // A specified HPmatte200 fusing value keeps comboBox_Fusing_HPmatte200;
                        // otherwise the box is removed from the row.
                        if (_printModes.HPmatte200MediaType.FusingSpecified)
                        {
                            // Builds the HPmatte200 fusing mapper from the current value and
                            // FusingList, kept in _HPmatte200FusingMapper.
                            _HPmatte200FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPmatte200, _printModes.HPmatte200MediaType.Fusing, _printModes.HPmatte200MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPmatte200.Controls.Remove(comboBox_Fusing_HPmatte200);

                        // HPmatte200 transfer raises boolTransfer and keeps its combo box only
                        // when specified.
                        if (_printModes.HPmatte200MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPmatte200TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPmatte200, _printModes.HPmatte200MediaType.Transfer, _printModes.HPmatte200MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte200.Controls.Remove(comboBox_Transfer_HPmatte200);
                        // HPmatte200 toner is kept and mapped only for a specified value.
                        if (_printModes.HPmatte200MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPmatte200TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPmatte200, _printModes.HPmatte200MediaType.Toner, _printModes.HPmatte200MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPmatte200.Controls.Remove(comboBox_Toner_HPmatte200);
                        // HPmatte200 duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HPmatte200MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPmatte200DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPmatte200, _printModes.HPmatte200MediaType.DuplexTransfer, _printModes.HPmatte200MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPmatte200.Controls.Remove(comboBox_DuplexTransfer_HPmatte200);
                    }
                    else
                    {
                        // A missing HPmatte200 list removes that row's panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPmatte200);
                    }
                    //HPphotomatte200
                    if (_printModes.HPphotomatte200MediaTypeList != null)
                    {
                        // The HPphotomatte200 row survives because its list is present. Its
                        // caption key is HPphotomatte200MediaType.
                        label_HPphotomatte200.Text = _rsm.GetString("HPphotomatte200MediaType");
                        label_HPphotomatte200.AccessibleName = _rsm.GetString("HPphotomatte200MediaType");

                        // A specified HPphotomatte200 fusing value keeps its combo box; an
                        // unspecified one removes it.
                        if (_printModes.HPphotomatte200MediaType.FusingSpecified)
                        {
                            // Builds the HPphotomatte200 fusing mapper from the current fusing
                            // value and allowed list.
                            _HPphotomatte200FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPphotomatte200, _printModes.HPphotomatte200MediaType.Fusing, _printModes.HPphotomatte200MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPphotomatte200.Controls.Remove(comboBox_Fusing_HPphotomatte200);

                        // HPphotomatte200 transfer is kept and mapped, raising boolTransfer, only
                        // when specified.
                        if (_printModes.HPphotomatte200MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPphotomatte200TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPphotomatte200, _printModes.HPphotomatte200MediaType.Transfer, _printModes.HPphotomatte200MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPphotomatte200.Controls.Remove(comboBox_Transfer_HPphotomatte200);
                        // HPphotomatte200 toner follows the same specified-or-remove rule.
                        if (_printModes.HPphotomatte200MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPphotomatte200TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPphotomatte200, _printModes.HPphotomatte200MediaType.Toner, _printModes.HPphotomatte200MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPphotomatte200.Controls.Remove(comboBox_Toner_HPphotomatte200);
                        // HPphotomatte200 duplex transfer is kept only with a specified value.
                        if (_printModes.HPphotomatte200MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPphotomatte200DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPphotomatte200, _printModes.HPphotomatte200MediaType.DuplexTransfer, _printModes.HPphotomatte200MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPphotomatte200.Controls.Remove(comboBox_DuplexTransfer_HPphotomatte200);
                    }
                    else
                    {
                        // Without an HPphotomatte200 list, panel_MediaType_HPphotomatte200 is
                        // removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPphotomatte200);
                    }
                    //HPglossy130
                    if (_printModes.HPglossy130MediaTypeList != null)
                    {
                        // The HPglossy130 row is kept because its list arrived and is captioned
                        // from HPglossy130MediaType.
                        label_HPglossy130.Text = _rsm.GetString("HPglossy130MediaType");
                        label_HPglossy130.AccessibleName = _rsm.GetString("HPglossy130MediaType");

                        // HPglossy130 fusing stays and raises boolFusing only for a specified
                        // value.
                        if (_printModes.HPglossy130MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPglossy130FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPglossy130, _printModes.HPglossy130MediaType.Fusing, _printModes.HPglossy130MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPglossy130.Controls.Remove(comboBox_Fusing_HPglossy130);

                        // HPglossy130 transfer is decided independently of fusing.
                        if (_printModes.HPglossy130MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPglossy130TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPglossy130, _printModes.HPglossy130MediaType.Transfer, _printModes.HPglossy130MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPglossy130.Controls.Remove(comboBox_Transfer_HPglossy130);
                        // HPglossy130 toner keeps its combo box only when TonerSpecified is true.
                        if (_printModes.HPglossy130MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPglossy130TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPglossy130, _printModes.HPglossy130MediaType.Toner, _printModes.HPglossy130MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPglossy130.Controls.Remove(comboBox_Toner_HPglossy130);
                        // HPglossy130 duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HPglossy130MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPglossy130DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPglossy130, _printModes.HPglossy130MediaType.DuplexTransfer, _printModes.HPglossy130MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPglossy130.Controls.Remove(comboBox_DuplexTransfer_HPglossy130);
                    }
                    else
                    {
                        // A missing HPglossy130 list removes its panel from the content panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPglossy130);
                    }
                    //HPprofglossy130
                    if (_printModes.HPprofglossy130MediaTypeList != null)
                    {
                        // The HPprofglossy130 row is shown because its list is non-null. Its
                        // caption key is HPprofglossy130MediaType.
                        label_HPprofglossy130.Text = _rsm.GetString("HPprofglossy130MediaType");
                        label_HPprofglossy130.AccessibleName = _rsm.GetString("HPprofglossy130MediaType");

                        // HPprofglossy130 fusing is mapped and raises the fusing header flag only
                        // when specified.
                        if (_printModes.HPprofglossy130MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPprofglossy130FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPprofglossy130, _printModes.HPprofglossy130MediaType.Fusing, _printModes.HPprofglossy130MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPprofglossy130.Controls.Remove(comboBox_Fusing_HPprofglossy130);

                        // HPprofglossy130 transfer keeps its combo box only with a specified
                        // value.
                        if (_printModes.HPprofglossy130MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPprofglossy130TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPprofglossy130, _printModes.HPprofglossy130MediaType.Transfer, _printModes.HPprofglossy130MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPprofglossy130.Controls.Remove(comboBox_Transfer_HPprofglossy130);
                        // HPprofglossy130 toner is decided on its own.
                        if (_printModes.HPprofglossy130MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPprofglossy130TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPprofglossy130, _printModes.HPprofglossy130MediaType.Toner, _printModes.HPprofglossy130MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPprofglossy130.Controls.Remove(comboBox_Toner_HPprofglossy130);
                        // HPprofglossy130 duplex transfer is kept and mapped only when specified.
                        if (_printModes.HPprofglossy130MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPprofglossy130DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPprofglossy130, _printModes.HPprofglossy130MediaType.DuplexTransfer, _printModes.HPprofglossy130MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPprofglossy130.Controls.Remove(comboBox_DuplexTransfer_HPprofglossy130);
                    }
                    else
                    {
                        // Without an HPprofglossy130 list, that panel is removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPprofglossy130);
                    }
                    //HPglossy160
                    if (_printModes.HPglossy160MediaTypeList != null)
                    {
                        // The HPglossy160 row survives because its list is present and is
                        // captioned from HPglossy160MediaType.
                        label_HPglossy160.Text = _rsm.GetString("HPglossy160MediaType");
                        label_HPglossy160.AccessibleName = _rsm.GetString("HPglossy160MediaType");

                        // HPglossy160 fusing keeps its combo box and raises boolFusing only when
                        // specified.
                        if (_printModes.HPglossy160MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPglossy160FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPglossy160, _printModes.HPglossy160MediaType.Fusing, _printModes.HPglossy160MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPglossy160.Controls.Remove(comboBox_Fusing_HPglossy160);

                        // HPglossy160 transfer is kept and mapped only for a specified value.
                        if (_printModes.HPglossy160MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPglossy160TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPglossy160, _printModes.HPglossy160MediaType.Transfer, _printModes.HPglossy160MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPglossy160.Controls.Remove(comboBox_Transfer_HPglossy160);
                        // HPglossy160 toner raises boolToner only when its value was specified.
                        if (_printModes.HPglossy160MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPglossy160TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPglossy160, _printModes.HPglossy160MediaType.Toner, _printModes.HPglossy160MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPglossy160.Controls.Remove(comboBox_Toner_HPglossy160);
                        // HPglossy160 duplex transfer follows the same rule as the other settings.
                        if (_printModes.HPglossy160MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPglossy160DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPglossy160, _printModes.HPglossy160MediaType.DuplexTransfer, _printModes.HPglossy160MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPglossy160.Controls.Remove(comboBox_DuplexTransfer_HPglossy160);
                    }
                    else
                    {
                        // A missing HPglossy160 list removes panel_MediaType_HPglossy160.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPglossy160);
                    }
                    //HPsuperglossy160
                    if (_printModes.HPsuperglossy160MediaTypeList != null)
                    {
                        // The HPsuperglossy160 row is kept because its list arrived. Its caption
                        // key is HPsuperglossy160MediaType.
                        label_HPsuperglossy160.Text = _rsm.GetString("HPsuperglossy160MediaType");
                        label_HPsuperglossy160.AccessibleName = _rsm.GetString("HPsuperglossy160MediaType");

                        // HPsuperglossy160 fusing stays and raises the fusing header flag only for
                        // a specified value.
                        if (_printModes.HPsuperglossy160MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPsuperglossy160FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPsuperglossy160, _printModes.HPsuperglossy160MediaType.Fusing, _printModes.HPsuperglossy160MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPsuperglossy160.Controls.Remove(comboBox_Fusing_HPsuperglossy160);

                        // HPsuperglossy160 transfer is decided independently of the other columns.
                        if (_printModes.HPsuperglossy160MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPsuperglossy160TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPsuperglossy160, _printModes.HPsuperglossy160MediaType.Transfer, _printModes.HPsuperglossy160MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPsuperglossy160.Controls.Remove(comboBox_Transfer_HPsuperglossy160);
                        // HPsuperglossy160 toner is kept and mapped only when specified.
                        if (_printModes.HPsuperglossy160MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPsuperglossy160TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPsuperglossy160, _printModes.HPsuperglossy160MediaType.Toner, _printModes.HPsuperglossy160MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPsuperglossy160.Controls.Remove(comboBox_Toner_HPsuperglossy160);
                        // HPsuperglossy160 duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HPsuperglossy160MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPsuperglossy160DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPsuperglossy160, _printModes.HPsuperglossy160MediaType.DuplexTransfer, _printModes.HPsuperglossy160MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPsuperglossy160.Controls.Remove(comboBox_DuplexTransfer_HPsuperglossy160);
                    }
                    else
                    {
                        // Without an HPsuperglossy160 list, its panel is removed from the content
                        // panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPsuperglossy160);
                    }
                    //HPtriglossy160
                    if (_printModes.HPtriglossy160MediaTypeList != null)
                    {
                        // The HPtriglossy160 row is captioned from HPtriglossy160MediaType and
                        // shown because its list is non-null.
                        label_HPtriglossy160.Text = _rsm.GetString("HPtriglossy160MediaType");
                        label_HPtriglossy160.AccessibleName = _rsm.GetString("HPtriglossy160MediaType");

                        // HPtriglossy160 fusing is mapped and raises boolFusing only when
                        // FusingSpecified is true.
                        if (_printModes.HPtriglossy160MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPtriglossy160FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPtriglossy160, _printModes.HPtriglossy160MediaType.Fusing, _printModes.HPtriglossy160MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPtriglossy160.Controls.Remove(comboBox_Fusing_HPtriglossy160);

                        // HPtriglossy160 transfer keeps its combo box only with a specified value.
                        if (_printModes.HPtriglossy160MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPtriglossy160TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPtriglossy160, _printModes.HPtriglossy160MediaType.Transfer, _printModes.HPtriglossy160MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPtriglossy160.Controls.Remove(comboBox_Transfer_HPtriglossy160);
                        // HPtriglossy160 toner follows the same keep-or-remove rule.
                        if (_printModes.HPtriglossy160MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPtriglossy160TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPtriglossy160, _printModes.HPtriglossy160MediaType.Toner, _printModes.HPtriglossy160MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPtriglossy160.Controls.Remove(comboBox_Toner_HPtriglossy160);
                        // HPtriglossy160 duplex transfer is kept and mapped only when specified.
                        if (_printModes.HPtriglossy160MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPtriglossy160DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPtriglossy160, _printModes.HPtriglossy160MediaType.DuplexTransfer, _printModes.HPtriglossy160MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPtriglossy160.Controls.Remove(comboBox_DuplexTransfer_HPtriglossy160);
                    }
                    else
                    {
                        // A missing HPtriglossy160 list removes that row's panel.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPtriglossy160);
                    }
                    //HPglossy220
                    if (_printModes.HPglossy220MediaTypeList != null)
                    {
                        // The HPglossy220 row survives because its list is present. Its caption
                        // key is HPglossy220MediaType.
                        label_HPglossy220.Text = _rsm.GetString("HPglossy220MediaType");
                        label_HPglossy220.AccessibleName = _rsm.GetString("HPglossy220MediaType");

                        // HPglossy220 fusing keeps its combo box and raises the fusing header flag
                        // only when specified.
                        if (_printModes.HPglossy220MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPglossy220FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPglossy220, _printModes.HPglossy220MediaType.Fusing, _printModes.HPglossy220MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPglossy220.Controls.Remove(comboBox_Fusing_HPglossy220);

                        // HPglossy220 transfer is kept only for a specified value.
                        if (_printModes.HPglossy220MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPglossy220TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPglossy220, _printModes.HPglossy220MediaType.Transfer, _printModes.HPglossy220MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPglossy220.Controls.Remove(comboBox_Transfer_HPglossy220);
                        // HPglossy220 toner is decided on its own TonerSpecified value.
                        if (_printModes.HPglossy220MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPglossy220TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPglossy220, _printModes.HPglossy220MediaType.Toner, _printModes.HPglossy220MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPglossy220.Controls.Remove(comboBox_Toner_HPglossy220);
                        // HPglossy220 duplex transfer raises boolDuplexTransfer when kept.
                        if (_printModes.HPglossy220MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPglossy220DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPglossy220, _printModes.HPglossy220MediaType.DuplexTransfer, _printModes.HPglossy220MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPglossy220.Controls.Remove(comboBox_DuplexTransfer_HPglossy220);
                    }
                    else
                    {
                        // Without an HPglossy220 list, panel_MediaType_HPglossy220 is removed.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPglossy220);
                    }
                    //HPphoto220
                    if (_printModes.HPphoto220MediaTypeList != null)
                    {
                        // The HPphoto220 row is the last media type checked. It is kept because
                        // its list arrived and is captioned from HPphoto220MediaType.
                        label_HPphoto220.Text = _rsm.GetString("HPphoto220MediaType");
                        label_HPphoto220.AccessibleName = _rsm.GetString("HPphoto220MediaType");

                        // HPphoto220 fusing stays and raises boolFusing only with a specified
                        // value.
                        if (_printModes.HPphoto220MediaType.FusingSpecified)
                        {
                            boolFusing = true;
                            _HPphoto220FusingMapper = _mapper.ProcessComboBoxList(comboBox_Fusing_HPphoto220, _printModes.HPphoto220MediaType.Fusing, _printModes.HPphoto220MediaTypeList.FusingList, false);
                        }
                        else
                            panel_MediaType_HPphoto220.Controls.Remove(comboBox_Fusing_HPphoto220);

                        // HPphoto220 transfer is decided independently of fusing.
                        if (_printModes.HPphoto220MediaType.TransferSpecified)
                        {
                            boolTransfer = true;
                            _HPphoto220TransferMapper = _mapper.ProcessComboBoxList(comboBox_Transfer_HPphoto220, _printModes.HPphoto220MediaType.Transfer, _printModes.HPphoto220MediaTypeList.TransferList, false);
                        }
                        else
                            panel_MediaType_HPphoto220.Controls.Remove(comboBox_Transfer_HPphoto220);
                        // HPphoto220 toner keeps its combo box only when specified.
                        if (_printModes.HPphoto220MediaType.TonerSpecified)
                        {
                            boolToner = true;
                            _HPphoto220TonerMapper = _mapper.ProcessComboBoxList(comboBox_Toner_HPphoto220, _printModes.HPphoto220MediaType.Toner, _printModes.HPphoto220MediaTypeList.TonerList, false);
                        }
                        else
                            panel_MediaType_HPphoto220.Controls.Remove(comboBox_Toner_HPphoto220);
                        // HPphoto220 duplex transfer is the final setting examined. After it, all
                        // four header flags hold their final values.
                        if (_printModes.HPphoto220MediaType.DuplexTransferSpecified)
                        {
                            boolDuplexTransfer = true;
                            _HPphoto220DuplexTransferMapper = _mapper.ProcessComboBoxList(comboBox_DuplexTransfer_HPphoto220, _printModes.HPphoto220MediaType.DuplexTransfer, _printModes.HPphoto220MediaTypeList.DuplexTransferList, false);
                        }
                        else
                            panel_MediaType_HPphoto220.Controls.Remove(comboBox_DuplexTransfer_HPphoto220);
                    }
                    else
                    {
                        // A missing HPphoto220 list removes its panel. The header decisions below
                        // depend on every block above having run first.
                        panel_MediaType_Content.Controls.Remove(panel_MediaType_HPphoto220);
                    }

                    //Toolbar
                    {
                        // The header decisions must come after all 37 media blocks, because any
                        // block may raise a flag. When boolFusing is true the Fusing label gets
                        // its text from _rsm.
                        if (boolFusing)
                        {
                            label_Fusing.Text = _rsm.GetString("Fusing");
                        }
                        else
                        {
                            // When boolFusing stayed false, the Fusing header label is taken out
                            // of panel_Header. Like the row removals, nothing in this method puts
                            // it back on a later call.
                            panel_Header.Controls.Remove(label_Fusing);
                        }
                        // The Transfer header is kept and captioned when any kept row raised
                        // boolTransfer.
                        if (boolTransfer)
                        {
                            label_Transfer.Text = _rsm.GetString("Transfer");
                        }
                        else
                        {
                            // With no row raising boolTransfer, the Transfer header label leaves
                            // panel_Header.
                            panel_Header.Controls.Remove(label_Transfer);
                        }
                        // The DuplexTransfer header is captioned from _rsm only when some row kept
                        // a duplex transfer box.
                        if (boolDuplexTransfer)
                        {
                            label_DuplexTransfer.Text = _rsm.GetString("DuplexTransfer");
                        }
                        else
                        {
                            // Otherwise the DuplexTransfer header label is removed from the header
                            // panel.
                            panel_Header.Controls.Remove(label_DuplexTransfer);
                        }
                        // The Toner header is kept and captioned when boolToner was raised by any
                        // row.
                        if (boolToner)
                        {
                            label_Toner.Text = _rsm.GetString("Toner");
                        }
                        else
                        {
                            // Without any toner box kept, the Toner header label is removed.
                            panel_Header.Controls.Remove(label_Toner);
                        }

                        {
                            // These three captions come from _resourceMgr and are set on every
                            // successful read, whichever rows and headers survived.
                            label_MediaTypes.Text = _resourceMgr.GetString("res_Media_Types");
                            // The restore check box only gets its caption here; its checked state
                            // is reset further down.
                            checkBox_Restore_Modes.Text = _resourceMgr.GetString("res_Restore_Modes");
                            // The Apply button is captioned here; whether it can be pressed is set
                            // at the very end.
                            btnApply.Text = _resourceMgr.GetString("res_Apply");
                        }
                    }

                    // Clears the 37 per-type changed flags, one per media block above. The reset
                    // comes after every combo box has been filled, so any flag raised during
                    // filling is cleared as well, and the page starts with no media type marked as
                    // edited.
                    _PlainChanged = false;
                    _LightChanged = false;
                    _IntermediateChanged = false;
                    _MidWeightChanged = false;
                    _HeavyChanged = false;
                    _ExtraHeavyChanged = false;
                    _MidWeightGlossyChanged = false;
                    _HeavyGlossyChanged = false;
                    _ExtraHeavyGlossyChanged = false;
                    _CardGlossyChanged = false;
                    _LetterheadChanged = false;
                    _PreprintedChanged = false;
                    _PrepunchedChanged = false;
                    _ColoredChanged = false;
                    _LabelsChanged = false;
                    _EnvelopeChanged = false;
                    _HeavyEnvelopeChanged = false;
                    _RoughChanged = false;
                    _HeavyRoughChanged = false;
                    // Example: if the bond flag had been true from an earlier edit, a successful
                    // re-read sets it false here along with every other flag, discarding that
                    // pending mark.
                    _BondChanged = false;
                    _RecycledChanged = false;
                    _ToughChanged = false;
                    _TransparencyChanged = false;
                    _HPmatte90Changed = false;
                    _HPmatte105Changed = false;
                    _HPmatte120Changed = false;
                    _HPmatte160Changed = false;
                    _HPsupermatte160Changed = false;
                    _HPmatte200Changed = false;
                    _HPphotomatte200Changed = false;
                    _HPglossy130Changed = false;
                    _HPprofglossy130Changed = false;
                    _HPglossy160Changed = false;
                    _HPsuperglossy160Changed = false;
                    _HPtriglossy160Changed = false;
                    _HPglossy220Changed = false;
                    // The last flag belongs to HPphoto220, matching the order of the blocks; the
                    // order itself does not matter, since every flag is set to the same value.
                    _HPphoto220Changed = false;

                    // The restore check box is unchecked after the flags are cleared. Setting
                    // Checked raises CheckedChanged when the value actually changes, so any
                    // handler attached to it sees the already-reset flags.
                    checkBox_Restore_Modes.Checked = false;
                    // Apply is disabled last, after the changed flags and the restore box are
                    // reset, so a freshly read page has nothing pending to send.
                    btnApply.Enabled = false;

                }
            }
        }
    }
}
