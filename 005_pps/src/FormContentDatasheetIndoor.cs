/*
 * Implements a fixed dialog where the user picks which indoor datasheet templates to build for one
 * luminaire, then opens a FormDatasheet dialog with the chosen template ids. The two preset
 * checkboxes, General Uniform Lighting and Accent Lighting - Spots, each tick a fixed set of the
 * nine separate template checkboxes. Once a preset has filled them, changing any separate box
 * clears the preset boxes and every other separate box. All checkbox handlers share two flags.
 * ivFirst stops the handlers from acting again when code sets Checked, which raises
 * CheckedChanged. ivMultipleTemplate records that the current separate ticks came from a preset.
 * Every handler ends with UpdateCreateDatasheetLink, which enables the Create Datasheet link only
 * while some box is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pps
{
    public class FormContentDatasheetIndoor : System.Windows.Forms.Form
    {

        #region Private variables

        /// <summary>
        /// Luminaire the datasheet is for; it is not read here, only handed to FormDatasheet when
        /// the link is clicked.
        /// </summary>
        private luminaire.ILuminaire ivLuminaire;
        /// <summary>
        /// True only while the separate checkboxes hold a set ticked by a preset handler; the next
        /// change to any separate box clears that set and resets this flag to false.
        /// </summary>
        private bool ivMultipleTemplate = false;
        /// <summary>
        /// Reentrancy guard shared by all eleven CheckedChanged handlers. The first handler to run
        /// sets it false before changing other boxes, so the handlers those changes raise skip
        /// their own logic. The outer handler sets it back to true before it returns.
        /// </summary>
        private bool ivFirst = true;
        /// <summary>
        /// Passed unchanged to FormDatasheet along with the luminaire.
        /// </summary>
        private CLuminaireTypeSelector ivLuminaireTypeSelector;

        #endregion Private variables

        #region Components

        /// <summary>
        /// Designer component container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox ivGrpContentDatasheet;
        private System.Windows.Forms.GroupBox ivGrpPreDefinedTemplates;
        private System.Windows.Forms.Label ivLblIndoorLighting;
        /// <summary>
        /// The two preset boxes sit in ivGrpPreDefinedTemplates. The nine separate template boxes
        /// sit directly in ivGrpContentDatasheet.
        /// </summary>
        private System.Windows.Forms.CheckBox ivCbAccentLightingSpots;
        private System.Windows.Forms.CheckBox ivCbGeneralUniformLighting;
        private System.Windows.Forms.Label ivLblPreDefinedTemplates;
        private System.Windows.Forms.CheckBox ivCbPolarIntensityDiagram;
        private System.Windows.Forms.Label ivLblSeparateTemplates;
        private System.Windows.Forms.LinkLabel ivLblCreateDatasheet;
        private System.Windows.Forms.CheckBox ivCbLuminanceTable;
        private System.Windows.Forms.CheckBox ivCbVisualImpactDiagram;
        private System.Windows.Forms.CheckBox ivCbBeamDiagram;
        private System.Windows.Forms.CheckBox ivCbUnifiedGlareRatingDiagram;
        private System.Windows.Forms.CheckBox ivCbUnifiedGlareratingTable;
        private System.Windows.Forms.CheckBox ivCbQuantityEstimationDiagram;
        private System.Windows.Forms.CheckBox ivCbUtilisationFactorTable;
        private System.Windows.Forms.CheckBox ivCbCartesianIntensityDiagram;

        #endregion Components
        
        #region Construction & destruction

        /// <summary>
        /// Both arguments are only stored and later passed to FormDatasheet. No checkbox starts
        /// checked, so the closing UpdateCreateDatasheetLink call leaves the link disabled until
        /// the user ticks something.
        /// </summary>
        public FormContentDatasheetIndoor(CLuminaireTypeSelector aLuminaireTypeSelector, luminaire.ILuminaire aLuminaire)
        {
            ivLuminaireTypeSelector = aLuminaireTypeSelector;

            // This call is required by the Windows Form Designer
            InitializeComponent();
            
            // This assignment could come before or after InitializeComponent, because nothing in
            // the designer code reads ivLuminaire.
            ivLuminaire = aLuminaire;

            // Must run after InitializeComponent, because it writes the Text of controls that
            // InitializeComponent creates.
            SetMultiLanguageStrings();
            UpdateCreateDatasheetLink();
        }

        #endregion Construction & destruction


        #region Private methods

        /// <summary>
        /// Replaces the designer's default English captions with the texts looked up in
        /// CPPS.DlgStrings. A caption is replaced only when its lookup returns non-null; otherwise
        /// the designer text set in InitializeComponent stays.
        /// </summary>
        private void SetMultiLanguageStrings()
        {
            if (CPPS.DlgStrings[CLiterals.STR_6_ST_CONTENT_DATASHEET] != null)
                this.ivGrpContentDatasheet.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_CONTENT_DATASHEET];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_INDOOR_LIGHTING] != null)
                this.ivLblIndoorLighting.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_INDOOR_LIGHTING];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_PRE_DEFINED_TEMPLATES] != null)
                this.ivLblPreDefinedTemplates.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_PRE_DEFINED_TEMPLATES];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_GENERAL_UNIFORM_LIGHTING] != null)
                this.ivCbGeneralUniformLighting.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_GENERAL_UNIFORM_LIGHTING];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_ACCENT_LIGHTING_SPOTS] != null)
                this.ivCbAccentLightingSpots.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_ACCENT_LIGHTING_SPOTS];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_SEPERATE_TEMPLATES] != null)
                this.ivLblSeparateTemplates.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_SEPERATE_TEMPLATES];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_POLAR_INTENSITY_DIAGRAM] != null)
                this.ivCbPolarIntensityDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_POLAR_INTENSITY_DIAGRAM];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_CARTESIAN_INTENSITY_DIAGRAM] != null)
                this.ivCbCartesianIntensityDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_CARTESIAN_INTENSITY_DIAGRAM];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_UTILISATION_FACTOR_TABLE] != null)
                this.ivCbUtilisationFactorTable.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_UTILISATION_FACTOR_TABLE];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_QUANTITY_ESTIMATION_DIAGRAM] != null)
                this.ivCbQuantityEstimationDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_QUANTITY_ESTIMATION_DIAGRAM];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_UNIFIED_GLARE_RATING_TABLE] != null)
                this.ivCbUnifiedGlareratingTable.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_UNIFIED_GLARE_RATING_TABLE];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_UNIFIED_GLARE_RATING_DIAGRAM] != null)
                this.ivCbUnifiedGlareRatingDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_UNIFIED_GLARE_RATING_DIAGRAM];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_BEAM_DIAGRAM] != null)
                this.ivCbBeamDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_BEAM_DIAGRAM];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_VISUAL_IMPACT_DIAGRAM] != null)
                this.ivCbVisualImpactDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_VISUAL_IMPACT_DIAGRAM];

            if (CPPS.DlgStrings[CLiterals.STR_6_ST_LUMINANCE_TABLE] != null)
                this.ivCbLuminanceTable.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_LUMINANCE_TABLE];

            // The link label is localized the same way. Its Enabled state is controlled
            // separately, by UpdateCreateDatasheetLink.
            if (CPPS.DlgStrings[CLiterals.STR_6_ST_CREATE_DATASHEET] != null)
                this.ivLblCreateDatasheet.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_CREATE_DATASHEET];
        }

        /// <summary>
        /// Enables the Create Datasheet link exactly when at least one of the eleven checkboxes is
        /// checked, so a click can always yield a non-empty template list. The chain records the id
        /// of the first checked box in the same order the link handler uses, but the value is only
        /// compared against -1.
        /// </summary>
        private void UpdateCreateDatasheetLink()
        {
            // -1 means no box is checked. Any checked box replaces it with that box's template id,
            // which is never negative.
            int first = -1;

            // The presets are tested first, matching their priority in
            // ivLblCreateDatasheet_LinkClicked. For example, with only Beam and Luminance checked,
            // first becomes 26 and the link is enabled.
            if (this.ivCbGeneralUniformLighting.Checked)
            {
                first = 0;
            }
            else if (this.ivCbAccentLightingSpots.Checked)
            {
                first = 6;
            }
            else if (this.ivCbPolarIntensityDiagram.Checked)
            {
                first = 11;
            }
            else if (this.ivCbCartesianIntensityDiagram.Checked)
            {
                first = 12;
            }
            else if (this.ivCbUtilisationFactorTable.Checked)
            {
                first = 14;
            }
            else if (this.ivCbQuantityEstimationDiagram.Checked)
            {
                first = 23;
            }
            else if (this.ivCbUnifiedGlareratingTable.Checked)
            {
                first = 15;
            }
            else if (this.ivCbUnifiedGlareRatingDiagram.Checked)
            {
                first = 16;
            }
            else if (this.ivCbBeamDiagram.Checked)
            {
                first = 26;
            }
            else if (this.ivCbVisualImpactDiagram.Checked)
            {
                first = 27;
            }
            else if (this.ivCbLuminanceTable.Checked)
            {
                first = 44;
            }

            // With every box unchecked, first stays -1 and the link is greyed out.
            if (first == -1)
            {
                this.ivLblCreateDatasheet.Enabled = false;
            }
            else
            {
                this.ivLblCreateDatasheet.Enabled = true;
            }
        }

        #endregion Private methods


        #region GUI events

        /// <summary>
        /// Builds the list of template ids to render, then shows FormDatasheet modally. A checked
        /// preset wins outright and produces a one-element list ([0] or [6]), ignoring whatever
        /// separate boxes the preset itself ticked. Otherwise each checked separate box adds its id
        /// in this fixed order. For example, Cartesian plus Beam gives [12, 26].
        /// </summary>
        private void ivLblCreateDatasheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<int> templates = new List<int>();

            // General is tested before Accent. The preset handlers uncheck each other, so normally
            // at most one is checked.
            if (this.ivCbGeneralUniformLighting.Checked)
            {
                templates.Add(0);
            }
            else if (this.ivCbAccentLightingSpots.Checked)
            {
                templates.Add(6);
            }
            else
            {
                // Without a preset, every checked separate box contributes, so the list can hold
                // anywhere from zero to nine ids.
                if (this.ivCbPolarIntensityDiagram.Checked)
                {
                    templates.Add(11);
                }

                if (this.ivCbCartesianIntensityDiagram.Checked)
                {
                    templates.Add(12);
                }

                if (this.ivCbUtilisationFactorTable.Checked)
                {
                    templates.Add(14);
                }

                if (this.ivCbQuantityEstimationDiagram.Checked)
                {
                    templates.Add(23);
                }

                if (this.ivCbUnifiedGlareratingTable.Checked)
                {
                    templates.Add(15);
                }

                if (this.ivCbUnifiedGlareRatingDiagram.Checked)
                {
                    templates.Add(16);
                }

                if (this.ivCbBeamDiagram.Checked)
                {
                    templates.Add(26);
                }

                if (this.ivCbVisualImpactDiagram.Checked)
                {
                    templates.Add(27);
                }

                if (this.ivCbLuminanceTable.Checked)
                {
                    templates.Add(44);
                }
            }

            // The link is disabled when nothing is checked, so an empty list should not arrive
            // here. The check still guarantees FormDatasheet never receives an empty list.
            if (templates.Count >= 1)
            {
                FormDatasheet formDatasheet = new FormDatasheet(this.ivLuminaireTypeSelector, this.ivLuminaire, templates);
                formDatasheet.ShowDialog();
            }
        }

        /// <summary>
        /// Preset handler. Checking it unticks Accent and ticks Polar, Utilisation Factor, Quantity
        /// Estimation, Unified Glare Rating Diagram and Luminance Table. Unchecking it clears every
        /// box.
        /// </summary>
        private void ivCbGeneralUniformLighting_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // closeFirst records whether this call took the guard, so only the outermost handler
            // restores ivFirst.
            bool closeFirst = false;
            // When code sets this box inside another handler, ivFirst is already false, so this
            // body is skipped and only the link refresh runs.
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivCbGeneralUniformLighting.Checked)
                {
                    // Each assignment below raises the target box's CheckedChanged. Those handlers
                    // see ivFirst false, skip their own clearing, and just refresh the link.
                    this.ivCbAccentLightingSpots.Checked = false;

                    this.ivCbPolarIntensityDiagram.Checked = true;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = true;
                    this.ivCbQuantityEstimationDiagram.Checked = true;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = true;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = true;
                    
                    // Set after the ticks, so the ticks above are not themselves treated as a user
                    // edit that clears the set.
                    this.ivMultipleTemplate = true;
                }
                else
                {
                    // Reached when the user unchecks the preset. All separate boxes are cleared,
                    // and the preset fill no longer applies.
                    this.ivCbAccentLightingSpots.Checked = false;

                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                    
                    this.ivMultipleTemplate = false;
                }
            }

            // Releases the guard so the next user click is handled in full.
            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            // Runs on every call, nested or not, so the link state follows the latest box change.
            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Mirror of the General handler with a different fixed set: Polar, Cartesian, Beam and
        /// Visual Impact are ticked and General is unticked. Unchecking it clears every box.
        /// </summary>
        private void ivCbAccentLightingSpots_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                // Setting General false here raises the General handler. It is skipped because
                // ivFirst is false, so the General preset's clear-all branch does not wipe the
                // boxes ticked next.
                if (this.ivCbAccentLightingSpots.Checked)
                {
                    this.ivCbGeneralUniformLighting.Checked = false;

                    this.ivCbPolarIntensityDiagram.Checked = true;
                    this.ivCbCartesianIntensityDiagram.Checked = true;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = true;
                    this.ivCbVisualImpactDiagram.Checked = true;
                    this.ivCbLuminanceTable.Checked = false;
                    
                    // Marks the ticks as preset-driven, so the first edit to a separate box clears
                    // them.
                    this.ivMultipleTemplate = true;
                }
                else
                {
                    // Unchecking the preset also clears everything, the same as in the General
                    // handler.
                    this.ivCbGeneralUniformLighting.Checked = false;

                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                    
                    this.ivMultipleTemplate = false;
                }
            }

            // The guard is released only by the call that took it.
            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Pattern shared by all nine separate handlers. If a preset filled the boxes, any change
        /// to this box clears every other separate box and ends the preset state. Either way, both
        /// preset boxes are unticked. Trace: after General is checked, ticking Cartesian clears
        /// Polar, Utilisation, Quantity, UGR Diagram and Luminance, leaving only Cartesian checked.
        /// Unticking Polar right after a preset leaves nothing checked at all.
        /// </summary>
        private void ivCbPolarIntensityDiagram_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                // The flag is reset before the boxes are cleared, so the clearing happens once per
                // preset fill.
                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    // The box that raised the event is absent from its own clear list, so its new
                    // state is kept.
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                // These run even without a preset fill, so ticking a separate box always drops any
                // preset tick. The nested preset handlers are skipped by the guard.
                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            // Needed here as well, because clearing boxes can leave the form with nothing checked.
            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same preset-breaking pattern as the Polar handler, with Cartesian excluded from the
        /// clear list.
        /// </summary>
        private void ivCbCartesianIntensityDiagram_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Utilisation Factor excluded from the clear list. Of the separate
        /// boxes it clears, only Polar, Quantity, UGR Diagram and Luminance were ticked by the
        /// General preset.
        /// </summary>
        private void ivCbUtilisationFactorTable_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Quantity Estimation kept and the other eight separate boxes cleared
        /// after a preset fill.
        /// </summary>
        private void ivCbQuantityEstimationDiagram_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Unified Glare Rating Table kept. Neither preset ticks this box, so
        /// after a preset fill ticking it leaves it as the only checked box.
        /// </summary>
        private void ivCbUnifiedGlareratingTable_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Unified Glare Rating Diagram kept and the rest cleared when a preset
        /// fill is active.
        /// </summary>
        private void ivCbUnifiedGlareRatingDiagram_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Beam Diagram kept. Ticking Beam after the Accent preset clears Polar,
        /// Cartesian and Visual Impact.
        /// </summary>
        private void ivCbBeamDiagram_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Visual Impact Diagram kept and the other separate boxes cleared after
        /// a preset fill.
        /// </summary>
        private void ivCbVisualImpactDiagram_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbLuminanceTable.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        /// <summary>
        /// Same pattern, with Luminance Table kept. After the General preset, unticking Luminance
        /// clears the other four preset ticks and leaves nothing checked, which disables the link.
        /// </summary>
        private void ivCbLuminanceTable_CheckedChanged(Object sender, System.EventArgs e)
        {
            bool closeFirst = false;
            if (this.ivFirst == true)
            {
                this.ivFirst = false;
                closeFirst = true;

                if (this.ivMultipleTemplate)
                {
                    this.ivMultipleTemplate = false;
                    this.ivCbPolarIntensityDiagram.Checked = false;
                    this.ivCbCartesianIntensityDiagram.Checked = false;
                    this.ivCbUtilisationFactorTable.Checked = false;
                    this.ivCbQuantityEstimationDiagram.Checked = false;
                    this.ivCbUnifiedGlareratingTable.Checked = false;
                    this.ivCbUnifiedGlareRatingDiagram.Checked = false;
                    this.ivCbBeamDiagram.Checked = false;
                    this.ivCbVisualImpactDiagram.Checked = false;
                }

                this.ivCbGeneralUniformLighting.Checked = false;
                this.ivCbAccentLightingSpots.Checked = false;
            }

            if (closeFirst == true)
            {
                this.ivFirst = true;
            }

            UpdateCreateDatasheetLink();
        }

        #endregion GUI events


        #region Dispose & InitializeComponents

#pragma warning disable 618

        /// <summary>
        /// When disposing is true, releases the designer container if it exists, then lets the base
        /// Form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It nests the preset group inside the content group, places
        /// the nine separate boxes and the link below it, and wires every checkbox's CheckedChanged
        /// and the link's LinkClicked to the handlers above. The captions set here are defaults
        /// that SetMultiLanguageStrings may overwrite.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContentDatasheetIndoor));
            this.ivGrpContentDatasheet = new System.Windows.Forms.GroupBox();
            this.ivCbLuminanceTable = new System.Windows.Forms.CheckBox();
            this.ivCbVisualImpactDiagram = new System.Windows.Forms.CheckBox();
            this.ivCbBeamDiagram = new System.Windows.Forms.CheckBox();
            this.ivCbUnifiedGlareRatingDiagram = new System.Windows.Forms.CheckBox();
            this.ivCbUnifiedGlareratingTable = new System.Windows.Forms.CheckBox();
            this.ivCbQuantityEstimationDiagram = new System.Windows.Forms.CheckBox();
            this.ivCbUtilisationFactorTable = new System.Windows.Forms.CheckBox();
            this.ivCbCartesianIntensityDiagram = new System.Windows.Forms.CheckBox();
            this.ivCbPolarIntensityDiagram = new System.Windows.Forms.CheckBox();
            this.ivLblSeparateTemplates = new System.Windows.Forms.Label();
            this.ivLblCreateDatasheet = new System.Windows.Forms.LinkLabel();
            this.ivGrpPreDefinedTemplates = new System.Windows.Forms.GroupBox();
            this.ivCbAccentLightingSpots = new System.Windows.Forms.CheckBox();
            this.ivCbGeneralUniformLighting = new System.Windows.Forms.CheckBox();
            this.ivLblPreDefinedTemplates = new System.Windows.Forms.Label();
            this.ivLblIndoorLighting = new System.Windows.Forms.Label();
            this.ivGrpContentDatasheet.SuspendLayout();
            this.ivGrpPreDefinedTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivGrpContentDatasheet
            // 
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbLuminanceTable);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbVisualImpactDiagram);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbBeamDiagram);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbUnifiedGlareRatingDiagram);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbUnifiedGlareratingTable);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbQuantityEstimationDiagram);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbUtilisationFactorTable);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbCartesianIntensityDiagram);
            this.ivGrpContentDatasheet.Controls.Add(this.ivCbPolarIntensityDiagram);
            this.ivGrpContentDatasheet.Controls.Add(this.ivLblSeparateTemplates);
            this.ivGrpContentDatasheet.Controls.Add(this.ivLblCreateDatasheet);
            this.ivGrpContentDatasheet.Controls.Add(this.ivGrpPreDefinedTemplates);
            this.ivGrpContentDatasheet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpContentDatasheet.Location = new System.Drawing.Point(12, 12);
            this.ivGrpContentDatasheet.Name = "ivGrpContentDatasheet";
            this.ivGrpContentDatasheet.Size = new System.Drawing.Size(543, 503);
            this.ivGrpContentDatasheet.TabIndex = 0;
            this.ivGrpContentDatasheet.TabStop = false;
            this.ivGrpContentDatasheet.Text = "Content Datasheet";
            // 
            // ivCbLuminanceTable
            // 
            this.ivCbLuminanceTable.AutoSize = true;
            this.ivCbLuminanceTable.BackColor = System.Drawing.Color.Transparent;
            this.ivCbLuminanceTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbLuminanceTable.Location = new System.Drawing.Point(40, 404);
            this.ivCbLuminanceTable.Name = "ivCbLuminanceTable";
            this.ivCbLuminanceTable.Size = new System.Drawing.Size(108, 17);
            this.ivCbLuminanceTable.TabIndex = 13;
            this.ivCbLuminanceTable.Text = "Luminance Table";
            this.ivCbLuminanceTable.UseVisualStyleBackColor = false;
            this.ivCbLuminanceTable.CheckedChanged += new System.EventHandler(this.ivCbLuminanceTable_CheckedChanged);
            // 
            // ivCbVisualImpactDiagram
            // 
            this.ivCbVisualImpactDiagram.AutoSize = true;
            this.ivCbVisualImpactDiagram.BackColor = System.Drawing.Color.Transparent;
            this.ivCbVisualImpactDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbVisualImpactDiagram.Location = new System.Drawing.Point(40, 381);
            this.ivCbVisualImpactDiagram.Name = "ivCbVisualImpactDiagram";
            this.ivCbVisualImpactDiagram.Size = new System.Drawing.Size(131, 17);
            this.ivCbVisualImpactDiagram.TabIndex = 12;
            this.ivCbVisualImpactDiagram.Text = "Visual Impact Diagram";
            this.ivCbVisualImpactDiagram.UseVisualStyleBackColor = false;
            this.ivCbVisualImpactDiagram.CheckedChanged += new System.EventHandler(this.ivCbVisualImpactDiagram_CheckedChanged);
            // 
            // ivCbBeamDiagram
            // 
            this.ivCbBeamDiagram.AutoSize = true;
            this.ivCbBeamDiagram.BackColor = System.Drawing.Color.Transparent;
            this.ivCbBeamDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbBeamDiagram.Location = new System.Drawing.Point(40, 358);
            this.ivCbBeamDiagram.Name = "ivCbBeamDiagram";
            this.ivCbBeamDiagram.Size = new System.Drawing.Size(95, 17);
            this.ivCbBeamDiagram.TabIndex = 11;
            this.ivCbBeamDiagram.Text = "Beam Diagram";
            this.ivCbBeamDiagram.UseVisualStyleBackColor = false;
            this.ivCbBeamDiagram.CheckedChanged += new System.EventHandler(this.ivCbBeamDiagram_CheckedChanged);
            // 
            // ivCbUnifiedGlareRatingDiagram
            // 
            this.ivCbUnifiedGlareRatingDiagram.AutoSize = true;
            this.ivCbUnifiedGlareRatingDiagram.BackColor = System.Drawing.Color.Transparent;
            this.ivCbUnifiedGlareRatingDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbUnifiedGlareRatingDiagram.Location = new System.Drawing.Point(40, 335);
            this.ivCbUnifiedGlareRatingDiagram.Name = "ivCbUnifiedGlareRatingDiagram";
            this.ivCbUnifiedGlareRatingDiagram.Size = new System.Drawing.Size(163, 17);
            this.ivCbUnifiedGlareRatingDiagram.TabIndex = 10;
            this.ivCbUnifiedGlareRatingDiagram.Text = "Unified Glare Rating Diagram";
            this.ivCbUnifiedGlareRatingDiagram.UseVisualStyleBackColor = false;
            this.ivCbUnifiedGlareRatingDiagram.CheckedChanged += new System.EventHandler(this.ivCbUnifiedGlareRatingDiagram_CheckedChanged);
            // 
            // ivCbUnifiedGlareratingTable
            // 
            this.ivCbUnifiedGlareratingTable.AutoSize = true;
            this.ivCbUnifiedGlareratingTable.BackColor = System.Drawing.Color.Transparent;
            this.ivCbUnifiedGlareratingTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbUnifiedGlareratingTable.Location = new System.Drawing.Point(40, 312);
            this.ivCbUnifiedGlareratingTable.Name = "ivCbUnifiedGlareratingTable";
            this.ivCbUnifiedGlareratingTable.Size = new System.Drawing.Size(151, 17);
            this.ivCbUnifiedGlareratingTable.TabIndex = 9;
            this.ivCbUnifiedGlareratingTable.Text = "Unified Glare Rating Table";
            this.ivCbUnifiedGlareratingTable.UseVisualStyleBackColor = false;
            this.ivCbUnifiedGlareratingTable.CheckedChanged += new System.EventHandler(this.ivCbUnifiedGlareratingTable_CheckedChanged);
            // 
            // ivCbQuantityEstimationDiagram
            // 
            this.ivCbQuantityEstimationDiagram.AutoSize = true;
            this.ivCbQuantityEstimationDiagram.BackColor = System.Drawing.Color.Transparent;
            this.ivCbQuantityEstimationDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbQuantityEstimationDiagram.Location = new System.Drawing.Point(40, 290);
            this.ivCbQuantityEstimationDiagram.Name = "ivCbQuantityEstimationDiagram";
            this.ivCbQuantityEstimationDiagram.Size = new System.Drawing.Size(158, 17);
            this.ivCbQuantityEstimationDiagram.TabIndex = 7;
            this.ivCbQuantityEstimationDiagram.Text = "Quantity Estimation Diagram";
            this.ivCbQuantityEstimationDiagram.UseVisualStyleBackColor = false;
            this.ivCbQuantityEstimationDiagram.CheckedChanged += new System.EventHandler(this.ivCbQuantityEstimationDiagram_CheckedChanged);
            // 
            // ivCbUtilisationFactorTable
            // 
            this.ivCbUtilisationFactorTable.AutoSize = true;
            this.ivCbUtilisationFactorTable.BackColor = System.Drawing.Color.Transparent;
            this.ivCbUtilisationFactorTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbUtilisationFactorTable.Location = new System.Drawing.Point(40, 267);
            this.ivCbUtilisationFactorTable.Name = "ivCbUtilisationFactorTable";
            this.ivCbUtilisationFactorTable.Size = new System.Drawing.Size(134, 17);
            this.ivCbUtilisationFactorTable.TabIndex = 6;
            this.ivCbUtilisationFactorTable.Text = "Utilisation Factor Table";
            this.ivCbUtilisationFactorTable.UseVisualStyleBackColor = false;
            this.ivCbUtilisationFactorTable.CheckedChanged += new System.EventHandler(this.ivCbUtilisationFactorTable_CheckedChanged);
            // 
            // ivCbCartesianIntensityDiagram
            // 
            this.ivCbCartesianIntensityDiagram.AutoSize = true;
            this.ivCbCartesianIntensityDiagram.BackColor = System.Drawing.Color.Transparent;
            this.ivCbCartesianIntensityDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbCartesianIntensityDiagram.Location = new System.Drawing.Point(40, 245);
            this.ivCbCartesianIntensityDiagram.Name = "ivCbCartesianIntensityDiagram";
            this.ivCbCartesianIntensityDiagram.Size = new System.Drawing.Size(154, 17);
            this.ivCbCartesianIntensityDiagram.TabIndex = 5;
            this.ivCbCartesianIntensityDiagram.Text = "Cartesian Intensity Diagram";
            this.ivCbCartesianIntensityDiagram.UseVisualStyleBackColor = false;
            this.ivCbCartesianIntensityDiagram.CheckedChanged += new System.EventHandler(this.ivCbCartesianIntensityDiagram_CheckedChanged);
            // 
            // ivCbPolarIntensityDiagram
            // 
            this.ivCbPolarIntensityDiagram.AutoSize = true;
            this.ivCbPolarIntensityDiagram.BackColor = System.Drawing.Color.Transparent;
            this.ivCbPolarIntensityDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbPolarIntensityDiagram.Location = new System.Drawing.Point(40, 222);
            this.ivCbPolarIntensityDiagram.Name = "ivCbPolarIntensityDiagram";
            this.ivCbPolarIntensityDiagram.Size = new System.Drawing.Size(134, 17);
            this.ivCbPolarIntensityDiagram.TabIndex = 4;
            this.ivCbPolarIntensityDiagram.Text = "Polar Intensity Diagram";
            this.ivCbPolarIntensityDiagram.UseVisualStyleBackColor = false;
            this.ivCbPolarIntensityDiagram.CheckedChanged += new System.EventHandler(this.ivCbPolarIntensityDiagram_CheckedChanged);
            // 
            // ivLblSeparateTemplates
            // 
            this.ivLblSeparateTemplates.AutoSize = true;
            this.ivLblSeparateTemplates.BackColor = System.Drawing.Color.Transparent;
            this.ivLblSeparateTemplates.Location = new System.Drawing.Point(37, 198);
            this.ivLblSeparateTemplates.Name = "ivLblSeparateTemplates";
            this.ivLblSeparateTemplates.Size = new System.Drawing.Size(102, 13);
            this.ivLblSeparateTemplates.TabIndex = 2;
            this.ivLblSeparateTemplates.Text = "Separate Templates";
            // 
            // ivLblCreateDatasheet
            // 
            this.ivLblCreateDatasheet.AutoSize = true;
            this.ivLblCreateDatasheet.Location = new System.Drawing.Point(377, 471);
            this.ivLblCreateDatasheet.Name = "ivLblCreateDatasheet";
            this.ivLblCreateDatasheet.Size = new System.Drawing.Size(90, 13);
            this.ivLblCreateDatasheet.TabIndex = 1;
            this.ivLblCreateDatasheet.TabStop = true;
            this.ivLblCreateDatasheet.Text = "Create Datasheet";
            this.ivLblCreateDatasheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLblCreateDatasheet_LinkClicked);
            // 
            // ivGrpPreDefinedTemplates
            // 
            this.ivGrpPreDefinedTemplates.BackgroundImage = global::pps.Properties.Resources.refine_background;
            this.ivGrpPreDefinedTemplates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ivGrpPreDefinedTemplates.Controls.Add(this.ivCbAccentLightingSpots);
            this.ivGrpPreDefinedTemplates.Controls.Add(this.ivCbGeneralUniformLighting);
            this.ivGrpPreDefinedTemplates.Controls.Add(this.ivLblPreDefinedTemplates);
            this.ivGrpPreDefinedTemplates.Controls.Add(this.ivLblIndoorLighting);
            this.ivGrpPreDefinedTemplates.Location = new System.Drawing.Point(6, 19);
            this.ivGrpPreDefinedTemplates.Name = "ivGrpPreDefinedTemplates";
            this.ivGrpPreDefinedTemplates.Size = new System.Drawing.Size(531, 159);
            this.ivGrpPreDefinedTemplates.TabIndex = 0;
            this.ivGrpPreDefinedTemplates.TabStop = false;
            // 
            // ivCbAccentLightingSpots
            // 
            this.ivCbAccentLightingSpots.AutoSize = true;
            this.ivCbAccentLightingSpots.BackColor = System.Drawing.Color.Transparent;
            this.ivCbAccentLightingSpots.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbAccentLightingSpots.Location = new System.Drawing.Point(36, 86);
            this.ivCbAccentLightingSpots.Name = "ivCbAccentLightingSpots";
            this.ivCbAccentLightingSpots.Size = new System.Drawing.Size(136, 17);
            this.ivCbAccentLightingSpots.TabIndex = 3;
            this.ivCbAccentLightingSpots.Text = "Accent Lighting - Spots";
            this.ivCbAccentLightingSpots.UseVisualStyleBackColor = false;
            this.ivCbAccentLightingSpots.CheckedChanged += new System.EventHandler(this.ivCbAccentLightingSpots_CheckedChanged);
            // 
            // ivCbGeneralUniformLighting
            // 
            this.ivCbGeneralUniformLighting.AutoSize = true;
            this.ivCbGeneralUniformLighting.BackColor = System.Drawing.Color.Transparent;
            this.ivCbGeneralUniformLighting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbGeneralUniformLighting.Location = new System.Drawing.Point(36, 63);
            this.ivCbGeneralUniformLighting.Name = "ivCbGeneralUniformLighting";
            this.ivCbGeneralUniformLighting.Size = new System.Drawing.Size(142, 17);
            this.ivCbGeneralUniformLighting.TabIndex = 2;
            this.ivCbGeneralUniformLighting.Text = "General Uniform Lighting";
            this.ivCbGeneralUniformLighting.UseVisualStyleBackColor = false;
            this.ivCbGeneralUniformLighting.CheckedChanged += new System.EventHandler(this.ivCbGeneralUniformLighting_CheckedChanged);
            // 
            // ivLblPreDefinedTemplates
            // 
            this.ivLblPreDefinedTemplates.AutoSize = true;
            this.ivLblPreDefinedTemplates.BackColor = System.Drawing.Color.Transparent;
            this.ivLblPreDefinedTemplates.Location = new System.Drawing.Point(31, 40);
            this.ivLblPreDefinedTemplates.Name = "ivLblPreDefinedTemplates";
            this.ivLblPreDefinedTemplates.Size = new System.Drawing.Size(113, 13);
            this.ivLblPreDefinedTemplates.TabIndex = 1;
            this.ivLblPreDefinedTemplates.Text = "Pre-defined Templates";
            // 
            // ivLblIndoorLighting
            // 
            this.ivLblIndoorLighting.AutoSize = true;
            this.ivLblIndoorLighting.BackColor = System.Drawing.Color.Transparent;
            this.ivLblIndoorLighting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblIndoorLighting.Location = new System.Drawing.Point(6, 16);
            this.ivLblIndoorLighting.Name = "ivLblIndoorLighting";
            this.ivLblIndoorLighting.Size = new System.Drawing.Size(77, 13);
            this.ivLblIndoorLighting.TabIndex = 0;
            this.ivLblIndoorLighting.Text = "Indoor Lighting";
            // 
            // FormContentDatasheetIndoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(567, 527);
            this.Controls.Add(this.ivGrpContentDatasheet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormContentDatasheetIndoor";
            this.ivGrpContentDatasheet.ResumeLayout(false);
            this.ivGrpContentDatasheet.PerformLayout();
            this.ivGrpPreDefinedTemplates.ResumeLayout(false);
            this.ivGrpPreDefinedTemplates.PerformLayout();
            this.ResumeLayout(false);

        }
#pragma warning restore 618

        #endregion Dispose & InitializeComponents
    }
}
