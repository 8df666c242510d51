/*
 * Lets the user choose the content of an outdoor datasheet, either one of four pre-defined
 * templates or any mix of six separate diagrams, and opens FormDatasheet with the chosen template
 * ids. The constructor builds the controls, applies translations and sets the link state. Every
 * checkbox handler edits the other boxes to keep at most one template ticked, with its preset
 * diagrams, and shares two flags: ivFirst stops the nested CheckedChanged events raised by those
 * edits from cascading, and ivMultipleTemplate makes the first diagram change after a preset
 * discard it. Each handler ends by refreshing the Create Datasheet link, whose click builds the id
 * list.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using pps.Properties;

namespace pps
{
  /// <summary>
  /// Select the content of the datasheet.
  /// </summary>
  public class FormContentDatasheetOutdoor : Form
  {
    // objects
    private luminaire.ILuminaire ivLuminaire = null;
    /// <summary>
    /// True when no CheckedChanged handler is running its cascade.
    /// </summary>
    private bool ivFirst = true;
    /// <summary>
    /// True while the diagram boxes hold a preset from a pre-defined template. The next change to
    /// any diagram box then clears the other diagram boxes.
    /// </summary>
    private bool ivMultipleTemplate = false;

    // Controls
    private System.Windows.Forms.GroupBox ivGrpContentDatasheet;
    /// <summary>
    /// Passed unchanged, together with ivLuminaire, to the FormDatasheet opened on a link click;
    /// nothing else in this dialog reads it.
    /// </summary>
    private CLuminaireTypeSelector ivLuminaireTypeSelector;
    #region Auto Generated
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // base.Dispose runs on every call, also when components is null or disposing is false; only
      // the designer container is guarded.
      if (disposing && (components != null))
        components.Dispose();
       base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContentDatasheetOutdoor));
      this.ivGrpContentDatasheet = new System.Windows.Forms.GroupBox();
      this.ivCbFloodIsoluxDiagram = new System.Windows.Forms.CheckBox();
      this.ivCbFloodBeamDiagram = new System.Windows.Forms.CheckBox();
      this.ivCbRoadLightingSchemes = new System.Windows.Forms.CheckBox();
      this.ivCbRelativeIsoluxDiagram = new System.Windows.Forms.CheckBox();
      this.ivCbCartesianIntensityDiagram = new System.Windows.Forms.CheckBox();
      this.ivCbPolarIntensityDiagram = new System.Windows.Forms.CheckBox();
      this.ivLblSeparateTemplates = new System.Windows.Forms.Label();
      this.ivLblCreateDatasheet = new System.Windows.Forms.LinkLabel();
      this.ivGrpPreDefinedTemplates = new System.Windows.Forms.GroupBox();
      this.ivCbLightTrespass = new System.Windows.Forms.CheckBox();
      this.ivCbFloodLighting = new System.Windows.Forms.CheckBox();
      this.ivCbRoadLighting = new System.Windows.Forms.CheckBox();
      this.ivCbPedestrianLighting = new System.Windows.Forms.CheckBox();
      this.ivLblPreDefinedTemplates = new System.Windows.Forms.Label();
      this.ivLblOutdoorLighting = new System.Windows.Forms.Label();
      this.ivGrpContentDatasheet.SuspendLayout();
      this.ivGrpPreDefinedTemplates.SuspendLayout();
      this.SuspendLayout();
      // 
      // ivGrpContentDatasheet
      // 
      this.ivGrpContentDatasheet.Controls.Add(this.ivCbFloodIsoluxDiagram);
      this.ivGrpContentDatasheet.Controls.Add(this.ivCbFloodBeamDiagram);
      this.ivGrpContentDatasheet.Controls.Add(this.ivCbRoadLightingSchemes);
      this.ivGrpContentDatasheet.Controls.Add(this.ivCbRelativeIsoluxDiagram);
      this.ivGrpContentDatasheet.Controls.Add(this.ivCbCartesianIntensityDiagram);
      this.ivGrpContentDatasheet.Controls.Add(this.ivCbPolarIntensityDiagram);
      this.ivGrpContentDatasheet.Controls.Add(this.ivLblSeparateTemplates);
      this.ivGrpContentDatasheet.Controls.Add(this.ivLblCreateDatasheet);
      this.ivGrpContentDatasheet.Controls.Add(this.ivGrpPreDefinedTemplates);
      this.ivGrpContentDatasheet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
      this.ivGrpContentDatasheet.Location = new System.Drawing.Point(12, 12);
      this.ivGrpContentDatasheet.Name = "ivGrpContentDatasheet";
      this.ivGrpContentDatasheet.Size = new System.Drawing.Size(543, 503);
      this.ivGrpContentDatasheet.TabIndex = 1;
      this.ivGrpContentDatasheet.TabStop = false;
      this.ivGrpContentDatasheet.Text = "Content Datasheet";
      // 
      // ivCbFloodIsoluxDiagram
      // 
      this.ivCbFloodIsoluxDiagram.AutoSize = true;
      this.ivCbFloodIsoluxDiagram.BackColor = System.Drawing.Color.Transparent;
      this.ivCbFloodIsoluxDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbFloodIsoluxDiagram.Location = new System.Drawing.Point(40, 336);
      this.ivCbFloodIsoluxDiagram.Name = "ivCbFloodIsoluxDiagram";
      this.ivCbFloodIsoluxDiagram.Size = new System.Drawing.Size(124, 17);
      this.ivCbFloodIsoluxDiagram.TabIndex = 9;
      this.ivCbFloodIsoluxDiagram.Text = "Flood Isolux Diagram";
      this.ivCbFloodIsoluxDiagram.UseVisualStyleBackColor = false;
      this.ivCbFloodIsoluxDiagram.CheckedChanged += new System.EventHandler(this.ivCbFloodIsoluxDiagram_CheckedChanged);
      // 
      // ivCbFloodBeamDiagram
      // 
      this.ivCbFloodBeamDiagram.AutoSize = true;
      this.ivCbFloodBeamDiagram.BackColor = System.Drawing.Color.Transparent;
      this.ivCbFloodBeamDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbFloodBeamDiagram.Location = new System.Drawing.Point(40, 313);
      this.ivCbFloodBeamDiagram.Name = "ivCbFloodBeamDiagram";
      this.ivCbFloodBeamDiagram.Size = new System.Drawing.Size(124, 17);
      this.ivCbFloodBeamDiagram.TabIndex = 8;
      this.ivCbFloodBeamDiagram.Text = "Flood Beam Diagram";
      this.ivCbFloodBeamDiagram.UseVisualStyleBackColor = false;
      this.ivCbFloodBeamDiagram.CheckedChanged += new System.EventHandler(this.ivCbFloodBeamDiagram_CheckedChanged);
      // 
      // ivCbRoadLightingSchemes
      // 
      this.ivCbRoadLightingSchemes.AutoSize = true;
      this.ivCbRoadLightingSchemes.BackColor = System.Drawing.Color.Transparent;
      this.ivCbRoadLightingSchemes.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbRoadLightingSchemes.Location = new System.Drawing.Point(40, 290);
      this.ivCbRoadLightingSchemes.Name = "ivCbRoadLightingSchemes";
      this.ivCbRoadLightingSchemes.Size = new System.Drawing.Size(139, 17);
      this.ivCbRoadLightingSchemes.TabIndex = 7;
      this.ivCbRoadLightingSchemes.Text = "Road Lighting Schemes";
      this.ivCbRoadLightingSchemes.UseVisualStyleBackColor = false;
      this.ivCbRoadLightingSchemes.CheckedChanged += new System.EventHandler(this.ivCbRoadLightingSchemes_CheckedChanged);
      // 
      // ivCbRelativeIsoluxDiagram
      // 
      this.ivCbRelativeIsoluxDiagram.AutoSize = true;
      this.ivCbRelativeIsoluxDiagram.BackColor = System.Drawing.Color.Transparent;
      this.ivCbRelativeIsoluxDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbRelativeIsoluxDiagram.Location = new System.Drawing.Point(40, 267);
      this.ivCbRelativeIsoluxDiagram.Name = "ivCbRelativeIsoluxDiagram";
      this.ivCbRelativeIsoluxDiagram.Size = new System.Drawing.Size(137, 17);
      this.ivCbRelativeIsoluxDiagram.TabIndex = 6;
      this.ivCbRelativeIsoluxDiagram.Text = "Relative Isolux Diagram";
      this.ivCbRelativeIsoluxDiagram.UseVisualStyleBackColor = false;
      this.ivCbRelativeIsoluxDiagram.CheckedChanged += new System.EventHandler(this.ivCbRelativeIsoluxDiagram_CheckedChanged);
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
      this.ivGrpPreDefinedTemplates.BackgroundImage = ((System.Drawing.Image)(pps.Properties.Resources.refine_background));
      this.ivGrpPreDefinedTemplates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.ivGrpPreDefinedTemplates.Controls.Add(this.ivCbLightTrespass);
      this.ivGrpPreDefinedTemplates.Controls.Add(this.ivCbFloodLighting);
      this.ivGrpPreDefinedTemplates.Controls.Add(this.ivCbRoadLighting);
      this.ivGrpPreDefinedTemplates.Controls.Add(this.ivCbPedestrianLighting);
      this.ivGrpPreDefinedTemplates.Controls.Add(this.ivLblPreDefinedTemplates);
      this.ivGrpPreDefinedTemplates.Controls.Add(this.ivLblOutdoorLighting);
      this.ivGrpPreDefinedTemplates.Location = new System.Drawing.Point(6, 19);
      this.ivGrpPreDefinedTemplates.Name = "ivGrpPreDefinedTemplates";
      this.ivGrpPreDefinedTemplates.Size = new System.Drawing.Size(531, 159);
      this.ivGrpPreDefinedTemplates.TabIndex = 0;
      this.ivGrpPreDefinedTemplates.TabStop = false;
      // 
      // ivCbLightTrespass
      // 
      this.ivCbLightTrespass.AutoSize = true;
      this.ivCbLightTrespass.BackColor = System.Drawing.Color.Transparent;
      this.ivCbLightTrespass.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbLightTrespass.Location = new System.Drawing.Point(36, 132);
      this.ivCbLightTrespass.Name = "ivCbLightTrespass";
      this.ivCbLightTrespass.Size = new System.Drawing.Size(95, 17);
      this.ivCbLightTrespass.TabIndex = 5;
      this.ivCbLightTrespass.Text = "Light Trespass";
      this.ivCbLightTrespass.UseVisualStyleBackColor = false;
      this.ivCbLightTrespass.CheckedChanged += new System.EventHandler(this.ivCbLightTrespass_CheckedChanged);
      // 
      // ivCbFloodLighting
      // 
      this.ivCbFloodLighting.AutoSize = true;
      this.ivCbFloodLighting.BackColor = System.Drawing.Color.Transparent;
      this.ivCbFloodLighting.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbFloodLighting.Location = new System.Drawing.Point(36, 109);
      this.ivCbFloodLighting.Name = "ivCbFloodLighting";
      this.ivCbFloodLighting.Size = new System.Drawing.Size(92, 17);
      this.ivCbFloodLighting.TabIndex = 4;
      this.ivCbFloodLighting.Text = "Flood Lighting";
      this.ivCbFloodLighting.UseVisualStyleBackColor = false;
      this.ivCbFloodLighting.CheckedChanged += new System.EventHandler(this.ivCbFloodLighting_CheckedChanged);
      // 
      // ivCbRoadLighting
      // 
      this.ivCbRoadLighting.AutoSize = true;
      this.ivCbRoadLighting.BackColor = System.Drawing.Color.Transparent;
      this.ivCbRoadLighting.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbRoadLighting.Location = new System.Drawing.Point(36, 86);
      this.ivCbRoadLighting.Name = "ivCbRoadLighting";
      this.ivCbRoadLighting.Size = new System.Drawing.Size(92, 17);
      this.ivCbRoadLighting.TabIndex = 3;
      this.ivCbRoadLighting.Text = "Road Lighting";
      this.ivCbRoadLighting.UseVisualStyleBackColor = false;
      this.ivCbRoadLighting.CheckedChanged += new System.EventHandler(this.ivCbRoadLighting_CheckedChanged);
      // 
      // ivCbPedestrianLighting
      // 
      this.ivCbPedestrianLighting.AutoSize = true;
      this.ivCbPedestrianLighting.BackColor = System.Drawing.Color.Transparent;
      this.ivCbPedestrianLighting.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivCbPedestrianLighting.Location = new System.Drawing.Point(36, 63);
      this.ivCbPedestrianLighting.Name = "ivCbPedestrianLighting";
      this.ivCbPedestrianLighting.Size = new System.Drawing.Size(116, 17);
      this.ivCbPedestrianLighting.TabIndex = 2;
      this.ivCbPedestrianLighting.Text = "Pedestrian Lighting";
      this.ivCbPedestrianLighting.UseVisualStyleBackColor = false;
      this.ivCbPedestrianLighting.CheckedChanged += new System.EventHandler(this.ivCbPedestrianLighting_CheckedChanged);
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
      // ivLblOutdoorLighting
      // 
      this.ivLblOutdoorLighting.AutoSize = true;
      this.ivLblOutdoorLighting.BackColor = System.Drawing.Color.Transparent;
      this.ivLblOutdoorLighting.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ivLblOutdoorLighting.Location = new System.Drawing.Point(6, 16);
      this.ivLblOutdoorLighting.Name = "ivLblOutdoorLighting";
      this.ivLblOutdoorLighting.Size = new System.Drawing.Size(85, 13);
      this.ivLblOutdoorLighting.TabIndex = 0;
      this.ivLblOutdoorLighting.Text = "Outdoor Lighting";
      // 
      // FormContentDatasheetOutdoor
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
      this.Name = "FormContentDatasheetOutdoor";
      this.ivGrpContentDatasheet.ResumeLayout(false);
      this.ivGrpContentDatasheet.PerformLayout();
      this.ivGrpPreDefinedTemplates.ResumeLayout(false);
      this.ivGrpPreDefinedTemplates.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Label ivLblSeparateTemplates;
    private System.Windows.Forms.LinkLabel ivLblCreateDatasheet;
    private System.Windows.Forms.GroupBox ivGrpPreDefinedTemplates;
    private System.Windows.Forms.CheckBox ivCbPedestrianLighting;
    private System.Windows.Forms.Label ivLblPreDefinedTemplates;
    private System.Windows.Forms.Label ivLblOutdoorLighting;
    /// <summary>
    /// The six diagram boxes map to ids 11, 13, 31, 32, 50 and 51 in the link code, in tab order
    /// from Polar Intensity down to Flood Isolux.
    /// </summary>
    private System.Windows.Forms.CheckBox ivCbFloodIsoluxDiagram;
    private System.Windows.Forms.CheckBox ivCbFloodBeamDiagram;
    private System.Windows.Forms.CheckBox ivCbRoadLightingSchemes;
    private System.Windows.Forms.CheckBox ivCbRelativeIsoluxDiagram;
    /// <summary>
    /// The template boxes Pedestrian Lighting, Road Lighting, Flood Lighting and Light Trespass map
    /// to ids 49, 1, 52 and 55, and are tested in that order wherever precedence matters.
    /// </summary>
    private System.Windows.Forms.CheckBox ivCbLightTrespass;
    private System.Windows.Forms.CheckBox ivCbFloodLighting;
    private System.Windows.Forms.CheckBox ivCbRoadLighting;
    private System.Windows.Forms.CheckBox ivCbCartesianIntensityDiagram;
    private System.Windows.Forms.CheckBox ivCbPolarIntensityDiagram;

    /// <summary>
    /// Both arguments are only stored and later handed to FormDatasheet when the link is clicked;
    /// nothing in this dialog reads their members.
    /// </summary>
    public FormContentDatasheetOutdoor(CLuminaireTypeSelector aLuminaireTypeSelector, luminaire.ILuminaire aLuminaire)
    {
      ivLuminaireTypeSelector = aLuminaireTypeSelector;

      // The controls exist only after InitializeComponent, so translations and link state are set
      // after it.
      InitializeComponent();
      
      // The order of the two assignments does not matter: no CheckedChanged handler runs during
      // construction, because nothing here sets Checked, and the luminaire is read only on a link
      // click.
      ivLuminaire = aLuminaire;

      SetMultiLanguageStrings();

      // The designer ticks no box, so the link starts disabled.
      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// Checks if a translation for a certain text has been provided in the DlgStrings.
    /// If so, it will replace the text.
    /// </summary>
    private void SetMultiLanguageStrings()
    {
      // A null entry means no translation, and the designer's English text stays.
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_CONTENT_DATASHEET] != null)
        ivGrpContentDatasheet.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_CONTENT_DATASHEET];
      // Each entry is read twice, once for the test and once for the assignment; any non-null
      // value replaces the designer text.
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_OUTDOOR_LIGHTING] != null)
        ivLblOutdoorLighting.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_OUTDOOR_LIGHTING];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_PRE_DEFINED_TEMPLATES] != null)
        ivLblPreDefinedTemplates.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_PRE_DEFINED_TEMPLATES];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_PEDESTRIAN_LIGHTING] != null)
        ivCbPedestrianLighting.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_PEDESTRIAN_LIGHTING];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_ROAD_LIGTHING] != null)
        ivCbRoadLighting.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_ROAD_LIGTHING];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_FLOOD_LIGHTING] != null)
        ivCbFloodLighting.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_FLOOD_LIGHTING];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_LIGHT_TRESPASS] != null)
        ivCbLightTrespass.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_LIGHT_TRESPASS];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_SEPERATE_TEMPLATES] != null)
        ivLblSeparateTemplates.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_SEPERATE_TEMPLATES];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_POLAR_INTENSITY_DIAGRAM] != null)
        ivCbPolarIntensityDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_POLAR_INTENSITY_DIAGRAM];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_CARTESIAN_INTENSITY_DIAGRAM] != null)
        ivCbCartesianIntensityDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_CARTESIAN_INTENSITY_DIAGRAM];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_RELATIVE_ISOLUX_DIAGRAM] != null)
        ivCbRelativeIsoluxDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_RELATIVE_ISOLUX_DIAGRAM];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_ROAD_LIGHTING_SCHEMES] != null)
        ivCbRoadLightingSchemes.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_ROAD_LIGHTING_SCHEMES];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_FLOOD_BEAM_DIAGRAM] != null)
        ivCbFloodBeamDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_FLOOD_BEAM_DIAGRAM];
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_FLOOD_ISOLUX_DIAGRAM] != null)
        ivCbFloodIsoluxDiagram.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_FLOOD_ISOLUX_DIAGRAM];
      // The link label is AutoSize, so it grows to fit a translated text of any length.
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_CREATE_DATASHEET] != null)
        ivLblCreateDatasheet.Text = CPPS.DlgStrings[CLiterals.STR_6_ST_CREATE_DATASHEET];
    }

    /// <summary>
    /// Update the 'Create datasheet' link.
    /// </summary>
    private void UpdateCreateDatasheetLink()
    {
      // Only compared with -1: the link is enabled when at least one box is ticked. The chain
      // follows the same precedence as ivLblCreateDatasheet_LinkClicked.
      int tvTemplateId = -1;

      // Example: with only Flood Beam and Flood Isolux ticked the chain falls through to 50, which
      // is not -1, so the link is enabled; the exact id is never used beyond this test.
      if (ivCbPedestrianLighting.Checked)
      {
        tvTemplateId = 49; //Pedestrian Lighting
      }
      else if (ivCbRoadLighting.Checked)
      {
        tvTemplateId = 1; //Road Lighting
      }
      else if (ivCbFloodLighting.Checked)
      {
        tvTemplateId = 52; //Flood Lighting
      }
      else if (ivCbLightTrespass.Checked)
      {
        tvTemplateId = 55; //Light Trespass
      }
      else if (ivCbPolarIntensityDiagram.Checked)
      {
        tvTemplateId = 11; //Polar Intensity Diagram
      }
      else if (ivCbCartesianIntensityDiagram.Checked)
      {
        tvTemplateId = 13; //Cartesian Intensity Diagram
      }
      else if (ivCbRelativeIsoluxDiagram.Checked)
      {
        tvTemplateId = 31; //Relative Isolux Diagram
      }
      else if (ivCbRoadLightingSchemes.Checked)
      {
        tvTemplateId = 32; //Road Lighting Schemes
      }
      else if (ivCbFloodBeamDiagram.Checked)
      {
        tvTemplateId = 50; //Flood Beam Diagram
      }
      else if (ivCbFloodIsoluxDiagram.Checked)
      {
        tvTemplateId = 51; // Flood Isolux Diagram
      }

      // A disabled LinkLabel does not raise LinkClicked, so the click handler runs only while at
      // least one box is ticked.
      if (tvTemplateId == -1)
        ivLblCreateDatasheet.Enabled = false;
      else
        ivLblCreateDatasheet.Enabled = true;
    }

    /// <summary>
    /// Create datasheet, check which templates are checked.
    /// </summary>
    private void ivLblCreateDatasheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Built fresh on each click, so it reflects the boxes as they are at that moment.
      List<int> templates = new List<int>();

      // Pre-defined templates take precedence and yield exactly one id. Diagram boxes ticked by
      // their preset are ignored, so Pedestrian Lighting sends [49], not 11 and 31.
      if (ivCbPedestrianLighting.Checked)
      {
        templates.Add(49); //Pedestrian Lighting
      }
      else if (ivCbRoadLighting.Checked)
      {
        templates.Add(1); //Road Lighting
      }
      else if (ivCbFloodLighting.Checked)
      {
        templates.Add(52); //Flood Lighting
      }
      else if (ivCbLightTrespass.Checked)
      {
        templates.Add(55); //Light Trespass
      }
      else
      {
        // Without a template, every ticked diagram is added in this fixed order, e.g. Polar and
        // Flood Beam give [11, 50].
        if (ivCbPolarIntensityDiagram.Checked)
          templates.Add(11); //Polar Intensity Diagram
        if (ivCbCartesianIntensityDiagram.Checked)
          templates.Add(13); //Cartesian Intensity Diagram
        if (ivCbRelativeIsoluxDiagram.Checked)
          templates.Add(31); //Relative Isolux Diagram
        if (ivCbRoadLightingSchemes.Checked)
          templates.Add(32); //Road Lighting Schemes
        if (ivCbFloodBeamDiagram.Checked)
          templates.Add(50); //Flood Beam Diagram
        if (ivCbFloodIsoluxDiagram.Checked)
          templates.Add(51); // Flood Isolux Diagram
      }

      // With nothing ticked the list is empty and no datasheet window opens.
      if (templates.Count >= 1)
      {
        // Each click creates its own FormDatasheet; for example, Road Lighting ticked alone passes
        // [1] although Polar and Road Lighting Schemes are ticked too.
        FormDatasheet formDatasheet = new FormDatasheet(ivLuminaireTypeSelector, ivLuminaire, templates);
        // Modal, so this dialog waits until the datasheet window is closed.
        formDatasheet.ShowDialog();
      }
    }

    /// <summary>
    /// if checked, uncheck all others
    /// </summary>
    private void ivCbPedestrianLighting_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      // Setting Checked on another box raises that box's CheckedChanged at once. Clearing ivFirst
      // makes those nested handlers skip their own cascade and only refresh the link. Without it,
      // unticking Road Lighting here would run its else branch and wipe the diagrams just ticked.
      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;

        // Checked already holds the new value when CheckedChanged fires, so this branch handles a
        // tick and the else branch an untick.
        if (ivCbPedestrianLighting.Checked)
        {
          // Setting a box to the value it already has raises no CheckedChanged, so only boxes that
          // actually change run their nested handler, which here just refreshes the link.
          ivCbRoadLighting.Checked = false;
          ivCbFloodLighting.Checked = false;
          ivCbLightTrespass.Checked = false;
          // Pedestrian Lighting presets the Polar Intensity and Relative Isolux diagrams.
          ivCbPolarIntensityDiagram.Checked = true;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = true;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;

          // The preset ticks above raised diagram handlers that skipped their whole block because
          // ivFirst was false, so they never read this flag; it first takes effect on the user's
          // next diagram click.
          ivMultipleTemplate = true;
        }
        else
        {
          // Unticking a template clears every box, diagrams included, which leaves the link
          // disabled.
          ivCbRoadLighting.Checked = false;
          ivCbFloodLighting.Checked = false;
          ivCbLightTrespass.Checked = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
          
          // With no preset left, a later diagram click only unticks templates and keeps the other
          // ticked diagrams.
          ivMultipleTemplate = false;
        }
      }

      // Only the outermost handler restores the guard, because only it found ivFirst true and set
      // tvFirstBackup.
      if (tvFirstBackup)
        ivFirst = true;

      // Runs on every call, nested or outer, so the outermost handler refreshes the link last,
      // after all cascaded changes are in place.
      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck all others
    /// </summary>
    private void ivCbRoadLighting_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;

        if (ivCbRoadLighting.Checked)
        {
          // Example: with Pedestrian Lighting ticked, ticking Road Lighting unticks Pedestrian
          // (its nested handler only refreshes the link), keeps Polar ticked, unticks Relative
          // Isolux and ticks Road Lighting Schemes, leaving Road Lighting, Polar and Road Lighting
          // Schemes.
          ivCbPedestrianLighting.Checked = false;
          ivCbFloodLighting.Checked = false;
          ivCbLightTrespass.Checked = false;
          // Road Lighting presets the Polar Intensity diagram and Road Lighting Schemes.
          ivCbPolarIntensityDiagram.Checked = true;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = true;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
          
          ivMultipleTemplate = true;
        }
        else
        {
          // Reached only when the user unticks Road Lighting directly; an untick done by another
          // handler arrives while ivFirst is false and skips this whole block.
          ivCbPedestrianLighting.Checked = false;
          ivCbFloodLighting.Checked = false;
          ivCbLightTrespass.Checked = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
          
          ivMultipleTemplate = false;
        }
      }

      if (tvFirstBackup)
        ivFirst = true;

      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck all others
    /// </summary>
    private void ivCbFloodLighting_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;

        if (ivCbFloodLighting.Checked)
        {
          ivCbPedestrianLighting.Checked = false;
          ivCbRoadLighting.Checked = false;
          ivCbLightTrespass.Checked = false;
          // Flood Lighting clears all four non-flood diagrams, so a Polar tick left by Pedestrian
          // or Road Lighting does not carry over.
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          // Flood Lighting presets the Flood Beam and Flood Isolux diagrams.
          ivCbFloodBeamDiagram.Checked = true;
          ivCbFloodIsoluxDiagram.Checked = true;

          ivMultipleTemplate = true;
        }
        else
        {
          ivCbPedestrianLighting.Checked = false;
          ivCbRoadLighting.Checked = false;
          ivCbLightTrespass.Checked = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
          
          ivMultipleTemplate = false;
        }
      }

      if (tvFirstBackup)
        ivFirst = true;

      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck all others
    /// </summary>
    private void ivCbLightTrespass_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;

        if (ivCbLightTrespass.Checked)
        {
          // Every other box is cleared, so Light Trespass is the only tick and the click handler
          // sends [55].
          ivCbPedestrianLighting.Checked = false;
          ivCbRoadLighting.Checked = false;
          ivCbFloodLighting.Checked = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;

          // Light Trespass presets no diagram but still marks a preset, so the first diagram
          // change after it also clears the other diagram boxes.
          ivMultipleTemplate = true;
        }
        else
        {
          ivCbPedestrianLighting.Checked = false;
          ivCbRoadLighting.Checked = false;
          ivCbFloodLighting.Checked = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
          
          ivMultipleTemplate = false;
        }
      }

      if (tvFirstBackup)
        ivFirst = true;

      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck templates
    /// </summary>
    private void ivCbPolarIntensityDiagram_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      // Diagram handlers use the same guard as the template handlers: only the outer call edits
      // boxes, while calls nested under a template's preset or clear only refresh the link.
      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;
        
        // The first diagram change after a template preset drops the preset diagrams. Example:
        // Road Lighting ticks Polar and Road Lighting Schemes; ticking Cartesian then clears both
        // and Road Lighting, so the datasheet gets [13].
        if (ivMultipleTemplate)
        {
          // Reset before the cascade so that later diagram changes add to the selection instead of
          // clearing it again.
          ivMultipleTemplate = false;
          // Polar itself is left as the user just set it; if the click unticked it, every diagram
          // ends unticked and the link is disabled.
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
        }

        // Any change to a diagram box, ticked or unticked, drops the four templates, so the
        // separate diagrams are what the link uses.
        ivCbPedestrianLighting.Checked = false;
        // Without a preset nothing is cleared: Polar ticked alone and then Cartesian ticked keeps
        // both, and the link sends [11, 13].
        ivCbRoadLighting.Checked = false;
        ivCbFloodLighting.Checked = false;
        ivCbLightTrespass.Checked = false;
        
      }

      if (tvFirstBackup)
        ivFirst = true;

      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck templates
    /// </summary>
    private void ivCbCartesianIntensityDiagram_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;
        
        // Cartesian is in no preset, so here the user is ticking it on top of a preset, and
        // afterwards only Cartesian stays ticked.
        if (ivMultipleTemplate)
        {
          ivMultipleTemplate = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
        }
        
        ivCbPedestrianLighting.Checked = false;
        ivCbRoadLighting.Checked = false;
        ivCbFloodLighting.Checked = false;
        ivCbLightTrespass.Checked = false;
        
      }

      if (tvFirstBackup)
        ivFirst = true;
      
      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck templates
    /// </summary>
    private void ivCbRelativeIsoluxDiagram_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;
        
        // Example: after Pedestrian Lighting, unticking Relative Isolux clears Polar here and then
        // Pedestrian Lighting below, so no box stays ticked and the link is disabled.
        if (ivMultipleTemplate)
        {
          ivMultipleTemplate = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
        }
        
        ivCbPedestrianLighting.Checked = false;
        ivCbRoadLighting.Checked = false;
        ivCbFloodLighting.Checked = false;
        ivCbLightTrespass.Checked = false;
        
      }

      if (tvFirstBackup)
        ivFirst = true;
      
      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck templates
    /// </summary>
    private void ivCbRoadLightingSchemes_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;
        
        // After Road Lighting, unticking Road Lighting Schemes likewise leaves nothing ticked,
        // while after Pedestrian or Flood Lighting, ticking it keeps only Road Lighting Schemes.
        if (ivMultipleTemplate)
        {
          ivMultipleTemplate = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
        }
        
        ivCbPedestrianLighting.Checked = false;
        ivCbRoadLighting.Checked = false;
        ivCbFloodLighting.Checked = false;
        ivCbLightTrespass.Checked = false;
        
      }

      if (tvFirstBackup)
        ivFirst = true;
      
      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck templates
    /// </summary>
    private void ivCbFloodBeamDiagram_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;
        
        // After Flood Lighting, unticking Flood Beam clears Flood Isolux as well; ticking Flood
        // Isolux afterwards adds to an empty selection and gives [51].
        if (ivMultipleTemplate)
        {
          ivMultipleTemplate = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodIsoluxDiagram.Checked = false;
        }
        
        ivCbPedestrianLighting.Checked = false;
        ivCbRoadLighting.Checked = false;
        ivCbFloodLighting.Checked = false;
        ivCbLightTrespass.Checked = false;
        
      }

      if (tvFirstBackup)
        ivFirst = true;
      
      UpdateCreateDatasheetLink();
    }

    /// <summary>
    /// if checked, uncheck templates
    /// </summary>
    private void ivCbFloodIsoluxDiagram_CheckedChanged(object sender, EventArgs e)
    {
      bool tvFirstBackup = false;

      if (ivFirst)
      {
        ivFirst = false;
        tvFirstBackup = true;
        
        // Flood Isolux is left out of this clear list, like each diagram handler leaves out its
        // own box, so the user's change to it stands.
        if (ivMultipleTemplate)
        {
          ivMultipleTemplate = false;
          ivCbPolarIntensityDiagram.Checked = false;
          ivCbCartesianIntensityDiagram.Checked = false;
          ivCbRelativeIsoluxDiagram.Checked = false;
          ivCbRoadLightingSchemes.Checked = false;
          ivCbFloodBeamDiagram.Checked = false;
        }
        
        ivCbPedestrianLighting.Checked = false;
        ivCbRoadLighting.Checked = false;
        ivCbFloodLighting.Checked = false;
        ivCbLightTrespass.Checked = false;
        
      }

      if (tvFirstBackup)
        ivFirst = true;
      
      // The refresh also runs when this call is nested under a template handler, so the link
      // follows each intermediate state of a cascade.
      UpdateCreateDatasheetLink();
    }
  }
}
