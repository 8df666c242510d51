/*
 * Narrows a luminaire database down to one product through three linked lists (housing,
 * distributor, and lamp count with lamp), then lets the user pick gear and colour, previews the
 * product picture, polar diagram and technical values, and adds or exports the chosen luminaire. A
 * change in any list refills the other two through the FillLB methods, each asking
 * DatabaseData.DbConnection() for the values still possible under ivSelectedDbCriteria and the
 * current choices. Once all three lists have a selection, FillGear and FillColour fill the two
 * lamp combos and ReadCurrentSelectedLuminaireFromDatabase loads the luminaire, which is copied
 * into the selector's SharedLuminaire while ivLuminaireLoaded is true. When the parent is a
 * FormPPSMainTabs, communication failures call its PressCommunicationPicture; read failures are
 * shown through the exception's ShowException. An empty distributor is listed as "---" and turned
 * back into "" before every query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using luminaire;

using pps.Exceptions;

namespace pps
{
	public class FormDatabase : FormDatabaseCommon 
	{
        /// <summary>
        /// Used as the target of the window title in SetMultiLanguageStrings and, when it is a
        /// FormPPSMainTabs, as the receiver of PressCommunicationPicture after a communication
        /// failure.
        /// </summary>
        private Form ivParentForm;
        /// <summary>
        /// Static, so shared by every instance: the datasheet link's right anchor, taken once from
        /// its first layout and used by ivLblDatasheet_TextChanged to right-align the label.
        /// </summary>
        private static Point ivPosition;
        /// <summary>
        /// Cleared after the first capture, so later layouts of any instance never overwrite
        /// ivPosition.
        /// </summary>
        private static bool  ivSavePosition = true;
        
        #region Constructors
		
		/// <summary>
		/// The base constructor runs first and builds the inherited filter controls; the scaling
		/// below must come before InitializeComponent so that only one net scale from 6x13 remains.
		/// </summary>
		public FormDatabase(CLuminaireTypeSelector aLuminaireTypeSelector, System.Windows.Forms.Form aParentForm) :
			base( aParentForm)
        {
            ivParentForm               = aParentForm;
			ivLuminaireTypeSelector    = aLuminaireTypeSelector;
			// FormDatabaseCommon has already scaled its controls from its design font (8x16) to this
			// one, and InitializeComponent scales them all again from 6x13: the first scale is taken
			// back to this form's design font.
			SizeF lFont = CurrentAutoScaleDimensions;
			Scale(new SizeF(6F / lFont.Width, 13F / lFont.Height));
			InitializeComponent();
	        // Init receives the selector's location; it runs after InitializeComponent so that
	        // every control it touches already exists.
	        Init( ivLuminaireTypeSelector.Location);
			// Nothing is loaded yet, and gear and colour stay disabled until a full housing,
			// distributor and lamp selection fills them.
			ivLuminaireLoaded = false;
			ivDbBallast.Enabled = false;
			ivDbColour.Enabled = false;
		}
		#endregion
		
		#region Set language dependent strings
		
		/// <summary>
		/// Replaces each caption only when a translation exists, so a missing string leaves the
		/// designer text in place; the value labels are emptied together with their captions.
		/// </summary>
		protected override void SetMultiLanguageStrings()
		{
			base.SetMultiLanguageStrings();
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_NROFLUMINAIRES])
			{
				ivLblNrOfLuminaires.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_NROFLUMINAIRES];
			}

			if (null != CPPS.DlgStrings[CLiterals.STR_1_PB_RESET_ALL])
			{
				ivPbFilterReset.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_RESET_ALL];
			}
			
			if (null != CPPS.DlgStrings[CLiterals.STR_1_PB_RESET])
			{
				ivPbFilterResetDistributor.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_RESET];
				ivPbFilterResetLightSource.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_RESET];
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_BALLAST])
			{
				ivLblBallast.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_BALLAST];
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_COLOUR])
			{
				ivLblColour.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_COLOUR];
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_GB_PRODUCT])
			{
				ivGrpProduct.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_PRODUCT];
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_GB_TECHSPEC])
			{
				ivGrpTechSpec.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_TECHSPEC];
			}

			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_LOR])
			{
				ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LOR];
				ivLblLORValue.Text = "";
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX])
			{
				ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
				ivLblTotalLampFluxValue.Text = "";
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX])
			{
				ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
				ivLblSystemFluxValue.Text = "";
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER])
			{
				ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
				ivLblSystemPowerValue.Text = "";
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS])
			{
				ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
				ivLblDimensionsValue.Text = "";
			}
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_CATALOG])
			{
				ivLblCatalog.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_CATALOG];
			}
			// Set before the lookup so the label always gets a text change, which makes
			// ivLblDatasheet_TextChanged right-align it even without a translation.
			ivLblDatasheet.Text = "Datasheet";
			if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_DATASHEET])
			{
				ivLblDatasheet.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DATASHEET];
			}

            if (null != CPPS.DlgStrings[CLiterals.STR_1_GB_SELECTEDLUMINAIRE])
            {
                ivGrpSelectedLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_SELECTEDLUMINAIRE];
            }
            if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_REFERENCENAME])
            {
                ivLblDialuxReferenceName.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_REFERENCENAME];
            }

            // The title joins the translated caption, " - ", and the database description, e.g.
            // "Luminaire Selection - " followed by that description when no translation exists.
            if (null != ivParentForm)
			{
                if (null != CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_SELECTION])
				{
				    ivParentForm.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_SELECTION] + " - " + CPPS.DescriptionInfoFromDatabaseFile(ivLuminaireTypeSelector);
				}
				else
				{
					ivParentForm.Text = "Luminaire Selection - " + CPPS.DescriptionInfoFromDatabaseFile(ivLuminaireTypeSelector);
				}
			}
		}
		#endregion
		
		#region Private methods
		
		/// <summary>
		/// Fills the ballast combo for the given housing, distributor and lamp choice, keeping the
		/// user's earlier ballast where possible. A Gear criterion in aCriteria pins the combo to
		/// one disabled entry; otherwise every gear the database offers is listed and a preference
		/// is chosen.
		/// </summary>
		private void FillGear( CDbCriteria[] aCriteria,
                               string        aHousing, 
							   string        aDistributor,
							   string        aNrXLamps)
		{

			string[] lRestrictGears = null;

			int i;
			// Stops at the first Gear criterion with at least one value; later Gear criteria are
			// ignored.
			for (i = 0; (i < aCriteria.Length) && (null == lRestrictGears); i++)
			{
				if (   (null != aCriteria[i] )
					&& (ECriteria.Gear == aCriteria[i].Id)
					&& (null != aCriteria[i].Values)
				    && (0 < aCriteria[i].Values.Length) )
				{
					lRestrictGears = new string[aCriteria[i].Values.Length];
					aCriteria[i].Values.CopyTo(lRestrictGears, 0);
				}
			}

			List<string> lPossibleGears = new List<string>();
			
			CreateCriteriaForFilter( aHousing, aDistributor, aNrXLamps);
			// Both selections are read before the combo is refilled, because clearing the items
			// loses them; the colour narrows the database query and the ballast is kept as the
			// preferred choice.
			string lSelectedBallast = ivDbBallast.SelectedItem as string;
			string lSelectedColour  = ivDbColour.SelectedItem as string;

			try
			{				
				lPossibleGears = DatabaseData.DbConnection().Ballasts( 
					aCriteria,
					ivMarketGroup, 
					aHousing,
					aDistributor,
					aNrXLamps,
					lSelectedColour,
					ivLuminaireTypeSelector.LanguageCode,
					CUtils.ConvertRegionToRegionCode(ivRegion),
                    ivCLO,
                    ivNonCLO);
			}
			catch (pps.Exceptions.CCommunicationException)
			{
			    FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (Exception lInnerEx)
			{
				CDatabaseException lEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_FILL_ERROR], lInnerEx);
				lEx.ShowException();
			}

			// Picks the first restricted gear the database also offers. With restrictions
			// {"EM","HF"} and offered {"HF","CCG"}, only "HF" is listed; if none matches, lString
			// stays "" and one empty, selected entry is added.
			if (null != lRestrictGears)
			{
				ivDbBallast.BeginUpdate();
				ivDbBallast.Items.Clear();
				string lString = "";

				int hj;
				for (hj = 0; (hj < lRestrictGears.Length) && ("" == lString); hj++)
				{
					if (lPossibleGears.Contains(lRestrictGears[hj]))
					{
						lString = lRestrictGears[hj];
					}
				}

				ivDbBallast.Items.Add(lString);
				ivDbBallast.SelectedIndex = ivDbBallast.Items.IndexOf(lString);
				ivDbBallast.Enabled = false;

				ivDbBallast.EndUpdate();
				
				return;
			}

			// With no offered gears the combo is left untouched; the callers in this form clear it
			// before calling.
			if (0 != lPossibleGears.Count)
			{
				ivDbBallast.BeginUpdate();
				ivDbBallast.Items.Clear();
				
				foreach(string s in lPossibleGears)
				{
					ivDbBallast.Items.Add(s);
				}
				
				ivDbBallast.SelectedIndex = 0;
				ivDbBallast.Enabled = false;
				
				// A single gear is selected and disabled, since there is nothing to choose; only
				// with two or more is the combo enabled and a preference applied.
				if (ivDbBallast.Items.Count > 1)
				{
					ivDbBallast.Enabled = true;
					
					bool preferenceFound = false;
					if (null != lSelectedBallast)
					{
						if ("" != lSelectedBallast)
						{
							int selectedIndex = ivDbBallast.Items.IndexOf(lSelectedBallast);
							if (0 <= selectedIndex)
							{
								ivDbBallast.SelectedIndex = selectedIndex;
								preferenceFound = true;
							}
						}
					}
					
					// Without a usable earlier choice an exact "HF" wins, then the first entry
					// whose first two characters upper-case to "HF", e.g. "hf-dim"; if neither
					// exists, index 0 set above stays.
					if (!preferenceFound)
					{
						int selectedIndex = ivDbBallast.Items.IndexOf("HF");
						if (0 <= selectedIndex)
						{
							ivDbBallast.SelectedIndex = selectedIndex;
						}
						else
						{
							int firstIndex = -1;
							for (int j = 0; (j < ivDbBallast.Items.Count) && (0 > firstIndex); j++)
							{
								string gear = ivDbBallast.Items[j].ToString();
								
								if (null != gear)
								{
									if ((2 <= gear.Length)  &&
									    ("HF" == gear.Substring(0, 2).ToUpper()) )
									{
										firstIndex = j;
									}
								}
							}
							
							if (0 <= firstIndex)
							{
								ivDbBallast.SelectedIndex = firstIndex;
							}
						}
					}
				}
				
				ivDbBallast.EndUpdate();
			}
		}
		
		/// <summary>
		/// Fills the colour combo for the chosen housing, distributor, lamp and current ballast.
		/// Two or more colours enable the combo and select, in order: the earlier colour, the
		/// selector's PreferredColour, then the swap of "840" and "830"; otherwise index 0 stays.
		/// </summary>
		private void FillColour( CDbCriteria[] aCriteria,
                                 string        aHousing, 
							     string        aDistributor,
							     string        aNrXLamps)
		{
            // Read before Items.Clear so the earlier colour survives the refill; the ballast
            // narrows which colours the database returns.
            string lSelectedBallast = ivDbBallast.SelectedItem as string;
			string lSelectedColour  = ivDbColour.SelectedItem as string;
			List<string> lPossibleColourChoices = null;
			try
			{
				ivDbColour.BeginUpdate();
				ivDbColour.Items.Clear();

				lPossibleColourChoices = DatabaseData.DbConnection().Colours(
					aCriteria,
					ivMarketGroup,
					aHousing, 
					aDistributor, 
					aNrXLamps,
					lSelectedBallast,
					ivLuminaireTypeSelector.LanguageCode,
					CUtils.ConvertRegionToRegionCode(ivRegion),
                    ivCLO,
                    ivNonCLO);

				foreach (string s in lPossibleColourChoices)
				{
					ivDbColour.Items.Add(s);
				}

				if (0 < ivDbColour.Items.Count)
				{
					ivDbColour.SelectedIndex = 0;
				}
				// A single colour is selected but disabled, like a single gear in FillGear.
				ivDbColour.Enabled = false;					
				if (ivDbColour.Items.Count > 1 )
				{
					ivDbColour.Enabled = true;
					if (null != lSelectedColour)
					{
						int selectedIndex = ivDbColour.Items.IndexOf(lSelectedColour);
						if (0 <= selectedIndex)
						{
							ivDbColour.SelectedIndex = selectedIndex;
						}
						else
						{
							// Reached only when the earlier colour is no longer offered; the same
							// preference chain runs in the else branch when nothing was selected
							// before.
							if (null != ivLuminaireTypeSelector.PreferredColour)
							{
								selectedIndex = ivDbColour.Items.IndexOf(ivLuminaireTypeSelector.PreferredColour);
								if (0 <= selectedIndex)
								{
									ivDbColour.SelectedIndex = selectedIndex;
								}
								else
								{
									// If PreferredColour is "840" but absent, "830" is tried, and
									// the reverse; for any other preferred value selectedIndex
									// stays -1 and index 0 is kept.
									if ( 0 == ivLuminaireTypeSelector.PreferredColour.CompareTo("840") )
									{
										selectedIndex = ivDbColour.Items.IndexOf("830");
									}
									else if (0 == ivLuminaireTypeSelector.PreferredColour.CompareTo("830"))
									{
										selectedIndex = ivDbColour.Items.IndexOf("840");
									}
									if (0 <= selectedIndex)
									{
										ivDbColour.SelectedIndex = selectedIndex;
									}
								}
							}
						}
					}
					else 
					{
						if (null != ivLuminaireTypeSelector.PreferredColour)
						{
							int selectedIndex = ivDbColour.Items.IndexOf(ivLuminaireTypeSelector.PreferredColour);
							if (0 <= selectedIndex)
							{
								ivDbColour.SelectedIndex = selectedIndex;
							}
							else
							{
								if (0 == ivLuminaireTypeSelector.PreferredColour.CompareTo("840"))
								{
									selectedIndex = ivDbColour.Items.IndexOf("830");
								}
								else if (0 == ivLuminaireTypeSelector.PreferredColour.CompareTo("830"))
								{
									selectedIndex = ivDbColour.Items.IndexOf("840");
								}
								if (0 <= selectedIndex)
								{
									ivDbColour.SelectedIndex = selectedIndex;
								}
							}
						}
					}
				}
				ivDbColour.EndUpdate();
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (Exception lInnerEx)
			{
				CDatabaseException lEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_FILL_ERROR], lInnerEx);
				lEx.ShowException();
			}
		}
		
		/// <summary>
		/// Clears the lamp area: gear and colour lists, reference name, polar diagram and all
		/// technical values, and disables both combos. Callers also reset Add, Export and the
		/// checkboxes themselves.
		/// </summary>
		protected override void DisableLamp()
		{
			ivDbBallast.Items.Clear();
			ivDbColour.Items.Clear();
			
			ivEdtReferenceName.Text = "";
			ivPctPolar.Image = null;
			
			ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LOR];
			ivLblLORValue.Text = "";
			ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
			ivLblTotalLampFluxValue.Text = "";
			ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
			ivLblSystemFluxValue.Text = "";
			ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
			ivLblSystemPowerValue.Text = "";
			ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
			ivLblDimensionsValue.Text = "";
			ivDbBallast.Enabled = false;
			ivDbColour.Enabled = false;
		}

		/// <summary>
		/// Draws the polar intensity diagram of aLuminaire and fills the values of the technical
		/// specification; DisableLamp clears both again.
		/// </summary>
		private void DisplayPolarIntensityNormalDiagram(luminaire.ILuminaire aLuminaire)
		{
			ivPctPolar.Image = CLuminaireDisplay.PolarDiagram(aLuminaire, ivPctPolar.Width, ivPctPolar.Height);
			CLuminaireDisplay.FillTechnicalValues(aLuminaire, ivLblLORValue, ivLblTotalLampFluxValue,
				ivLblSystemFluxValue, ivLblSystemPowerValue, ivLblDimensionsValue);
		}

		protected override void DisablePicture()
		{
			ivEdtDescription.Text = "";
			ivPctPicture.Image = null;
		}
		
		private void FillProductDescription()
		{
			ivEdtDescription.Text = ivSelectedFamilyDescription;
		}

		/// <summary>
		/// The value -2 clears the count and hides its label; any other value, including the -1
		/// from a failed SelectionCount, is shown as a number.
		/// </summary>
		protected override void DisplayNrOfLuminaires(int aInt)
		{
			if (-2 == aInt)
			{
				ivEdtNrOfLuminaires.Text = "";
		        ivLblNrOfLuminaires.Hide();
			}
			else
			{
				ivEdtNrOfLuminaires.Text = aInt.ToString();
				ivLblNrOfLuminaires.Show();
			}
		}

		/// <summary>
		/// Returns -1 when the count query fails; the error is reported here and not rethrown.
		/// </summary>
		protected override int SelectionCount(CDbCriteria[] aCriteria)
		{
			int lRes = -1;
			try
			{
				lRes = DatabaseData.DbConnection().Count(
					aCriteria,
					ivMarketGroup,
					ivLuminaireTypeSelector.LanguageCode,
                    ivCLO,
                    ivNonCLO);
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (Exception lInnerEx)
			{
				CDatabaseException lEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_SELECT_COUNT_ERROR], lInnerEx);
				lEx.ShowException();
			}
			return lRes;
		}
		
		/// <summary>
		/// Only communication and database-read failures are caught; a communication failure also
		/// clears ivLuminaireLoaded.
		/// </summary>
		private void DrawPicture(CDbCriteria[] aCriteria, 
                                 string        aHousing, 
			                     string        aDistributor)
		{
			try
			{
				ivPctPicture.Image = (Bitmap)GetPictureFromDatabase( 
					aCriteria, 
					aHousing,
					aDistributor,
					ivMaxPictureSize,
					ivMaxPictureSize);
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				ivLuminaireLoaded = false;
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (CLuminaireDatabaseReadException e)
			{
				e.ShowException();
			}
		}
		
		#endregion
		
		#region Event handlers
		
		/// <summary>
		/// Shared SelectedIndexChanged handler of the three filter lists. The list that changed is
		/// refilled first, then the other two, each with all three current selections.
		/// </summary>
		private void ivFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string lHousing = null;
			string lDistributor = null;
			string lNrXLamp = null;
			// The fill methods clear items and set SelectedIndex, which raises this event again;
			// the flag makes those nested calls return at once.
			if (!ivFilterEventBusy)
			{
				ivFilterEventBusy = true;

				lHousing = ivLbHousing.SelectedItem as string;
				lDistributor = ivLbDistributor.SelectedItem as string;
		        if ("---" == lDistributor)
		        {
			        lDistributor = "";
		        }
				lNrXLamp = ivLbNrXLamps.SelectedItem as string;

				int lIndex = ivLbHousing.SelectedIndex;
				int lTmpIndex = ivLbDistributor.SelectedIndex;
				int lNrXLampIndex = ivLbNrXLamps.SelectedIndex;
				
				// A negative index means the event came from a list being emptied or deselected,
				// so no refill is started from it.
				if ((sender == ivLbHousing) && (0 <= lIndex))
				{
				    FillLBHousing(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
					FillLBDistributor(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
					FillLBNrXLamps(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
				}
				else if ((sender == ivLbDistributor) && (0 <= lTmpIndex))
				{
					FillLBDistributor(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
					FillLBHousing(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
					FillLBNrXLamps(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
				}
				else if ((sender == ivLbNrXLamps) && (0 <= lNrXLampIndex))
				{
					FillLBNrXLamps(ivSelectedDbCriteria, lHousing, lDistributor,lNrXLamp);
					FillLBHousing(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
					FillLBDistributor(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
				}

				// Indexes are read again because the fills may have dropped a selection, leaving
				// -1, or auto-selected a single entry.
				lIndex = ivLbHousing.SelectedIndex;
				lTmpIndex = ivLbDistributor.SelectedIndex;
				lNrXLampIndex = ivLbNrXLamps.SelectedIndex;
				
				// Housing and distributor are enough for picture and description; the lamp choice
				// is also needed before gear, colour and luminaire data can be loaded.
				if ((0 <= lIndex) && (0 <= lTmpIndex))
				{
					lHousing = ivLbHousing.SelectedItem as string;
					lDistributor = ivLbDistributor.SelectedItem as string;
			        if ("---" == lDistributor)
			        {
				        lDistributor = "";
			        }
					DrawPicture(ivSelectedDbCriteria, lHousing, lDistributor);
					FillProductDescription();
					if (0 <= lNrXLampIndex)
					{
						Cursor.Current = Cursors.WaitCursor;
                        
						luminaire.ILuminaire lLuminaire = null;
						try
						{
							lNrXLamp = ivLbNrXLamps.SelectedItem as string;
							// Both combos are cleared first so FillGear and FillColour start empty
							// and their earlier-selection reads return null.
							ivDbBallast.Items.Clear();
							ivDbColour.Items.Clear();
							FillGear(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
							FillColour(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);

							string tmpString = ivDbColour.SelectedItem as string;

							// The luminaire is read only when a colour ended up selected; with no
							// colour offered the lamp area keeps the cleared state.
							if (null != tmpString)
							{
								lLuminaire = ReadCurrentSelectedLuminaireFromDatabase();
								if (null != lLuminaire)
								{
									ivEdtReferenceName.Text = lLuminaire.GeneralInfo.ReferenceName;
								    DisplayPolarIntensityNormalDiagram(lLuminaire);
								    SetModelM3DCB(lLuminaire);
									ivPbAdd.Enabled = true;
									ivLblCatalog.Enabled = true;
									ivLblDatasheet.Enabled = true;
									ivCatalogLink = CreateCatalogLink(lLuminaire);
									ivCbLuminaireAsPoint.Enabled = true;
                                    // SharedLuminaire receives a copy of the loaded luminaire, and
                                    // ivLuminaireLoaded lets FormDatabase_Leave refresh it later.
                                    ivLuminaireTypeSelector.SharedLuminaire.Copy(lLuminaire);
                                    ivLuminaireLoaded = true;
									ivPbExport.Enabled = true;
									Cursor.Current = Cursors.Default;
								}
							}
						}
						catch (CLuminaireDatabaseReadException lEx)
						{
							lEx.ShowException();
						}
					}
					else
					{
						// Housing and distributor are set but no lamp is, so only the lamp area
						// and its actions are reset while picture and description stay.
						DisableLamp();
						ivCbSendModelM3D.Enabled = false;
						ivCbSendModelM3D.Checked = false;
						ivPbAdd.Enabled = false;
						ivLblCatalog.Enabled = false;
						ivLblDatasheet.Enabled = false;
						ivLuminaireLoaded = false;
						ivPbExport.Enabled = false;
						ivCbLuminaireAsPoint.Enabled = false;
					}
				}
				else
				{
					DisableLamp();
					ivCbSendModelM3D.Enabled = false;
					ivCbSendModelM3D.Checked = false;
					ivPbAdd.Enabled = false;
					ivLblCatalog.Enabled = false;
					ivLblDatasheet.Enabled = false;
					ivLuminaireLoaded = false;
					ivEdtDescription.Text = "";
					ivPctPicture.Image = null;
					ivPbExport.Enabled = false;
					ivCbLuminaireAsPoint.Enabled = false;
				}
				// Reset only on this path; while the flag is set the whole handler is skipped.
				ivFilterEventBusy = false;
			}
		}

		/// <summary>
		/// Collects the five current choices, turning the "---" distributor back into "", and hands
		/// them to AddLuminaire.
		/// </summary>
		private void Add_Click(object sender, System.EventArgs e)
		{
			string lText2  = null;
			string lNrXLamps = null;
			string lHousing = null;
			string lDistributor = null;
			lHousing = ivLbHousing.SelectedItem as string;
			lDistributor = ivLbDistributor.SelectedItem as string;
            if ("---" == lDistributor)
            {
                lDistributor = "";
            }
			lNrXLamps = ivLbNrXLamps.SelectedItem as string;
			lText2 = ivDbBallast.SelectedItem as string;
			string lText4 = ivDbColour.SelectedItem as string;

			AddLuminaire( ivSelectedDbCriteria,
				          lHousing, 
				          lDistributor, 
				          lNrXLamps, 
				          lText2, 
				          lText4);
		}
		
		/// <summary>
		/// Reads the luminaire for the current five choices, with the product picture attached.
		/// Returns null on a communication or database-read failure, so every caller checks for
		/// null; other exceptions propagate.
		/// </summary>
		private luminaire.ILuminaire ReadCurrentSelectedLuminaireFromDatabase()
		{
			luminaire.ILuminaire lRes = null;
			string lHousing = ivLbHousing.SelectedItem as string;
			string lDistributor = ivLbDistributor.SelectedItem as string;
	        if ("---" == lDistributor)
	        {
		        lDistributor = "";
	        }
			string lSelNrLamp = ivLbNrXLamps.SelectedItem as string;
			string lSelGear   = ivDbBallast.SelectedItem as string;
			string lSelColour = ivDbColour.SelectedItem as string;
			
			System.Drawing.Bitmap lPicture = null;
			try
			{
				lPicture = (Bitmap)GetPictureFromDatabase( 
					ivSelectedDbCriteria, 
					lHousing,
					lDistributor,
					ivMaxPictureSize,
					ivMaxPictureSize);

				lRes = CDbQuery.ReadLuminaireFromDatabase(
					ivDatabase,
					ivDBVersion,
					ivMarketGroup,
					ivLuminaireTypeSelector.LanguageCode,
					ivSendModelM3D, 
					ivSelectedDbCriteria,
					lHousing,
					lDistributor,
					lSelNrLamp,
					lSelGear,
					lSelColour,
					ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily,
					lPicture,
					ivDbTranslations,
                    ivCLO,
                    ivNonCLO);
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				ivLuminaireLoaded = false;
				
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
				
				if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
				
				lRes = null;
			}
			catch (CLuminaireDatabaseReadException lEx)
			{
				lEx.ShowException();
				lRes = null;
			}
			return lRes;
		}
		
		/// <summary>
		/// Sets the send-model checkbox from the luminaire's Model3DCode and the model folder. An
		/// empty folder name only needs a non-empty code; a named folder also needs the model file
		/// beside the database, and a file above 1048576 in size leaves the box unchecked with "
		/// (&gt; 1M)" added to its text.
		/// </summary>
		private void SetModelM3DCB(luminaire.ILuminaire aLuminaire)
		{
			long lModelSize = 0;
			
			if (null != aLuminaire)
			{
				// An empty Model3DCode means no model, so the box ends up disabled and unchecked.
				bool lHasModel = ("" != aLuminaire.HousingOptic.Model3DCode);

				if (0 != ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo(""))
				{
					bool fileFound = false;
					if (lHasModel)
					{
						string lPath = "";
						string lDbRootPath;

						// The model folder sits beside the database file. For a database at
						// C:\Data\lum.db the root is C:\Data\. The location must contain a
						// backslash or slash, or Substring throws.
						lPath += ivDatabaseLocation.Substring(0, ivDatabaseLocation.LastIndexOfAny(new char[] { '\\', '/' }));
						lPath += @"\";
						lPath += ivLuminaireTypeSelector.Caller.Folder3DModels;

						lDbRootPath = ivDatabaseLocation.Substring(0, ivDatabaseLocation.LastIndexOfAny(new char[] { '\\', '/' })) 
									  + @"\";

						// The "ModelM3D" folder tries the .m4d file first and falls back to .m3d;
						// the size is taken from whichever was found.
						if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelM3D") == 0)
						{
							fileFound = DatabaseData.DbConnection().FileExists(lDbRootPath, 
																			   ivLuminaireTypeSelector.Caller.Folder3DModels 
																			   + @"\" 
																			   + aLuminaire.HousingOptic.Model3DCode 
																			   + @".m4d");
							if (!fileFound)
							{
								fileFound = DatabaseData.DbConnection().FileExists(lDbRootPath, 
																				   ivLuminaireTypeSelector.Caller.Folder3DModels 
																				   + @"\" 
																				   + aLuminaire.HousingOptic.Model3DCode 
																				   + @".m3d");
								if (fileFound)
								{
									lModelSize = DatabaseData.DbConnection().FileSize(lDbRootPath, 
																					  ivLuminaireTypeSelector.Caller.Folder3DModels 
																					  + @"\" 
																					  + aLuminaire.HousingOptic.Model3DCode 
																					  + @".m3d");
								}
							}
							else
							{
								lModelSize = DatabaseData.DbConnection().FileSize(lDbRootPath, 
																				  ivLuminaireTypeSelector.Caller.Folder3DModels 
																				  + @"\" 
																				  + aLuminaire.HousingOptic.Model3DCode 
																				  + @".m4d");
							}
						}
						else if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelMAX") == 0)
						{
							fileFound = DatabaseData.DbConnection().FileExists(lDbRootPath, 
																			   ivLuminaireTypeSelector.Caller.Folder3DModels 
																			   + @"\" 
																			   + aLuminaire.HousingOptic.Model3DCode 
																			   + @".max");
							if (fileFound)
							{
								lModelSize = DatabaseData.DbConnection().FileSize(lDbRootPath, 
																				  ivLuminaireTypeSelector.Caller.Folder3DModels 
																				  + @"\" 
																				  + aLuminaire.HousingOptic.Model3DCode 
																				  + @".max");
							}
						}
						else if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelRelux") == 0)
						{
							fileFound = DatabaseData.DbConnection().FileExists(lDbRootPath,
																			   ivLuminaireTypeSelector.Caller.Folder3DModels 
																			   + @"\" 
																			   + aLuminaire.HousingOptic.Model3DCode 
																			   + @".r3d");	
							if (fileFound)
							{
								lModelSize = DatabaseData.DbConnection().FileSize(lDbRootPath,
																				  ivLuminaireTypeSelector.Caller.Folder3DModels 
																				  + @"\" 
																				  + aLuminaire.HousingOptic.Model3DCode 
																				  + @".r3d");
							}
						}

					}
					ivCbSendModelM3D.Enabled = lHasModel && fileFound;
				}
				else
				{
					ivCbSendModelM3D.Enabled = lHasModel;
				}
			} 
			else 
			{
				ivCbSendModelM3D.Enabled = false;
			}
			
			if (null != CPPS.DlgStrings[CLiterals.STR_1_CB_M3D])
			{
				ivCbSendModelM3D.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_M3D];
			}
			if (ivCbSendModelM3D.Enabled)
			{
			    // An enabled box restores the user's ivSendModelM3D choice only for a small enough
			    // model; a lModelSize of 0 always passes, as when no folder is configured.
			    if (lModelSize <= 1048576)
			    {
			        ivCbSendModelM3D.Checked = ivSendModelM3D;
			    }
			    else 
			    {
				    ivCbSendModelM3D.Checked = false;
				    if (null != CPPS.DlgStrings[CLiterals.STR_1_CB_M3D])
				    {
					    ivCbSendModelM3D.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_M3D] + " (> 1M)";
				    }
			    }
			}
			else 
			{
				ivCbSendModelM3D.Checked = false;
			}
		}
		
		/// <summary>
		/// Reads the luminaire for the given choices, fills its output ratios when no CIE code is
		/// defined, and adds it to the selector unless the same type is already used. Either way
		/// Add and the related controls are disabled afterwards, so another add needs a new
		/// selection.
		/// </summary>
		private void AddLuminaire(
			CDbCriteria[] aCriteria,
			string        aHousing, 
			string        aDistributor, 
			string        aNrXLamps, 
			string        aGear,
			string        aColour)
		{
			luminaire.ILuminaire lLuminaire = null;
			
			try
			{
				Bitmap lPicture = (Bitmap)GetPictureFromDatabase( 
					aCriteria, 
					aHousing,
					aDistributor,
					ivMaxPictureSize,
					ivMaxPictureSize);

				lLuminaire = CDbQuery.ReadLuminaireFromDatabase(
					ivDatabase,
					ivDBVersion,
					ivMarketGroup,
					ivLuminaireTypeSelector.LanguageCode,
					ivSendModelM3D, 
					aCriteria,
					aHousing,
					aDistributor,
					aNrXLamps,
					aGear,
					aColour,
					ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily,
					lPicture,
					ivDbTranslations,
                    ivCLO,
                    ivNonCLO);
				
				// FillLORsPdtCom returns 0 on success; any other result becomes a CPdtComException
				// whose parameter is that result's EPdtErrors name, caught below and shown.
				if (!lLuminaire.PhotometricPerformance.CIECode.Defined())
				{
				    int lFPResult = lLuminaire.FillLORsPdtCom();
				    if (0 != lFPResult)
				    {
					    CPdtComException lEx;
					    lEx = new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]);
				        lEx.Parameters = new string[1];
				        lEx.Parameters = new string[] { ((EPdtErrors)lFPResult).ToString() };
				        throw lEx;
			        }
				}
				
				// An unchecked box overrides whatever SendModel3D the database read set.
				if (!ivCbSendModelM3D.Checked)
				{
					lLuminaire.GeneralInfo.SendModel3D = false;
				}
				
				// A duplicate is reported without an event log entry and is not added.
				if (ivLuminaireTypeSelector.LumTypeIsUsed(lLuminaire))
				{
					CPPSException fail;
					fail = new CPPSException(CPPS.ErrStrings[CErrors.ERR_1_LUMINAIRE_DUPLICATION_ERROR]);
					fail.AddToEventLog = false;
					fail.ShowException();
				}
				else
				{
					ivLuminaireTypeSelector.AddSingleLuminaire(lLuminaire, ivCbLuminaireAsPoint.Checked);
				}
								
				ivCbSendModelM3D.Enabled = false;
				ivCbSendModelM3D.Checked = false;
				ivPbAdd.Enabled = false;
				ivLblCatalog.Enabled = false;
				ivLblDatasheet.Enabled = false;
				ivLuminaireLoaded = false;
				ivCbLuminaireAsPoint.Checked = false;
				ivCbLuminaireAsPoint.Enabled = false;
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				ivLuminaireLoaded = false;
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (CLuminaireDatabaseReadException e)
			{
				e.ShowException();
			}
			catch (CPdtComException e)
			{
				e.ShowException();
			}
		}

        /// <summary>
        /// Reads the luminaire like AddLuminaire, including the output-ratio step, copies it into
        /// SharedLuminaire and then opens FormExport modally with this form as owner. Nothing is
        /// added to the selector and no controls are reset here.
        /// </summary>
        private void ExportLuminaire(
            CDbCriteria[] aCriteria,
			string aHousing,
			string aDistributor,
			string aNrXLamps,
			string aGear,
			string aColour)
        {
            luminaire.ILuminaire lLuminaire = null;

            try
            {
                Bitmap lPicture = (Bitmap)GetPictureFromDatabase(
                    aCriteria,
                    aHousing,
                    aDistributor,
                    ivMaxPictureSize,
                    ivMaxPictureSize);

                lLuminaire = CDbQuery.ReadLuminaireFromDatabase(
                    ivDatabase,
					ivDBVersion,
					ivMarketGroup,
					ivLuminaireTypeSelector.LanguageCode,
                    ivSendModelM3D,
                    aCriteria,
                    aHousing,
                    aDistributor,
                    aNrXLamps,
                    aGear,
                    aColour,
                    ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily,
                    lPicture,
                    ivDbTranslations,
                    ivCLO,
                    ivNonCLO);

                if (!lLuminaire.PhotometricPerformance.CIECode.Defined())
                {
                    int lFPResult = lLuminaire.FillLORsPdtCom();
                    if (0 != lFPResult)
                    {
					    CPdtComException lEx;
					    lEx = new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]);
						lEx.Parameters = new string[1];
						lEx.Parameters = new string[] { ((EPdtErrors)lFPResult).ToString() };
						throw lEx;
                    }
                }

                ivLuminaireTypeSelector.SharedLuminaire.Copy(lLuminaire);

                FormExport f = new FormExport(ivLuminaireTypeSelector, ivParentForm, ivSelectedFamilyDescription, ivDatabaseLocation);
                f.ShowDialog(this);
            }
            catch (pps.Exceptions.CCommunicationException)
            {
                ivLuminaireLoaded = false;
                FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
                if (null != lMainForm)
                {
                    lMainForm.PressCommunicationPicture();
                }
            }
            catch (CLuminaireDatabaseReadException e)
            {
                e.ShowException();
            }
            catch (CPdtComException e)
            {
                e.ShowException();
            }
        }
		
		/* Filter Reset button */
		private void FilterResetAll_Click(object sender, System.EventArgs e)
		{
			// Recounts under the current criteria; only a count inside the allowed range enables
			// the filter and refills the three lists with no selection (all nulls).
			int lNr = SelectionCount(ivSelectedDbCriteria);
			DisplayNrOfLuminaires(lNr);
			if (InMaxCountRange(lNr))
			{
				EnableFilter(true);
				FillLBHousing(ivSelectedDbCriteria, null, null, null);
				FillLBDistributor(ivSelectedDbCriteria, null, null, null);
				FillLBNrXLamps(ivSelectedDbCriteria, null, null, null);

			}
			else
			{
				EnableFilter(false);
			}
			// The lamp area, picture, description and actions are always reset, whatever the
			// count.
			DisableLamp();
			ivCbSendModelM3D.Enabled = false;
			ivCbSendModelM3D.Checked = false;
			ivPbAdd.Enabled = false;
			ivLblCatalog.Enabled = false;
			ivLblDatasheet.Enabled = false;
			ivLuminaireLoaded = false;
			ivEdtDescription.Text = "";
			ivPctPicture.Image = null;
			ivPbExport.Enabled = false;
			ivCbLuminaireAsPoint.Enabled = false;
			ivCbLuminaireAsPoint.Checked = false;
		}

		/* Filter Reset Distributor button */
		private void FilterResetDistributor_Click(object sender, System.EventArgs e)
		{
			// Keeps the housing and lamp choices and drops only the distributor by passing null.
			string lHousing = null;
			string lDistributor = null;
			string lNrXLamp = null;

			lHousing = ivLbHousing.SelectedItem as string;
			lDistributor = ivLbDistributor.SelectedItem as string;
			if ("---" == lDistributor)
			{
				lDistributor = "";
			}
			lNrXLamp = ivLbNrXLamps.SelectedItem as string;

			int lNr = SelectionCount(ivSelectedDbCriteria);
			DisplayNrOfLuminaires(lNr);
			if (InMaxCountRange(lNr))
			{
				EnableFilter(true);
				// Setting SelectedIndex inside these fills raises SelectedIndexChanged, and with
				// ivFilterEventBusy not set here ivFilter_SelectedIndexChanged can run from within
				// them.
				FillLBHousing(ivSelectedDbCriteria, lHousing, null, lNrXLamp);
				FillLBDistributor(ivSelectedDbCriteria, lHousing, null, lNrXLamp);
				FillLBNrXLamps(ivSelectedDbCriteria, lHousing, null, lNrXLamp);
			}
			else
			{
				EnableFilter(false);
			}

			int lIndex = ivLbHousing.SelectedIndex;
			int lTmpIndex = ivLbDistributor.SelectedIndex;
			int lNrXLampsIndex = ivLbNrXLamps.SelectedIndex;
			
			// If any list is left without a selection, the loaded luminaire and its display no
			// longer match, so everything is cleared.
			if (0 > lIndex || 0 > lTmpIndex || 0 > lNrXLampsIndex)
			{
				DisableLamp();
				ivCbSendModelM3D.Enabled = false;
				ivCbSendModelM3D.Checked = false;
				ivPbAdd.Enabled = false;
				ivLblCatalog.Enabled = false;
				ivLblDatasheet.Enabled = false;
				ivLuminaireLoaded = false;
				ivEdtDescription.Text = "";
				ivPctPicture.Image = null;
				ivPbExport.Enabled = false;
				ivCbLuminaireAsPoint.Enabled = false;
				ivCbLuminaireAsPoint.Checked = false;
			}
		}
		
		/* Filter Reset Light Source button */
		private void FilterResetLightSource_Click(object sender, System.EventArgs e)
		{
			// Keeps housing and distributor and drops only the lamp choice by passing null;
			// otherwise the same flow as FilterResetDistributor_Click.
			string lHousing = null;
			string lDistributor = null;
			string lNrXLamp = null;
			lHousing = ivLbHousing.SelectedItem as string;
			lDistributor = ivLbDistributor.SelectedItem as string;
            if ("---" == lDistributor)
            {
            	lDistributor = "";
            }
			lNrXLamp = ivLbNrXLamps.SelectedItem as string;
			int lNr = SelectionCount(ivSelectedDbCriteria);
			DisplayNrOfLuminaires(lNr);
			if (InMaxCountRange(lNr))
			{
				EnableFilter(true);
				FillLBHousing(ivSelectedDbCriteria, lHousing, lDistributor, null);
				FillLBDistributor(ivSelectedDbCriteria, lHousing, lDistributor, null);
				FillLBNrXLamps(ivSelectedDbCriteria, lHousing, lDistributor,null);
			}
			else
			{
				EnableFilter(false);
			}

			int lIndex = ivLbHousing.SelectedIndex;
			int lTmpIndex = ivLbDistributor.SelectedIndex;
			int lNrXLampsIndex = ivLbNrXLamps.SelectedIndex;
			
			if (0 > lIndex || 0 > lTmpIndex || 0 > lNrXLampsIndex)
			{
				DisableLamp();
				ivCbSendModelM3D.Enabled = false;
				ivCbSendModelM3D.Checked = false;
				ivPbAdd.Enabled = false;
				ivLblCatalog.Enabled = false;
				ivLblDatasheet.Enabled = false;
				ivLuminaireLoaded = false;
				ivEdtDescription.Text = "";
				ivPctPicture.Image = null;
				ivPbExport.Enabled = false;
				ivCbLuminaireAsPoint.Enabled = false;
				ivCbLuminaireAsPoint.Checked = false;
			}
		}
		#endregion
		
		#region Filtering
		/// <summary>
		/// Builds SQL-style equality conditions, doubling single quotes: housing O'Neil gives
		/// "Housing.HousingName = 'O''Neil'". aNrXLamps must look like count, space, "X", space,
		/// lamp: for "2 X T5" IndexOf gives 2, so the count is "2" and the lamp is "T5".
		/// </summary>
		private List<string> CreateCriteriaForFilter(string aHousing, string aDistributor, string aNrXLamps)
		{
			List<string> lCodes = new List<string>();

			if ( null != aHousing )
			{
				lCodes.Add("Housing.HousingName" + " = " + "'" + aHousing.Replace("'", "''") + "'");
			}
			if ( null != aDistributor )
			{
				lCodes.Add("HousingOptics.OpticName" + " = " + "'" + aDistributor.Replace("'", "''") + "'");
			}
			if (null != aNrXLamps)
			{
			    int selectedIndex = aNrXLamps.IndexOf("X");

			    string nrOfLampsString =  aNrXLamps.Substring(0, selectedIndex-1);
                int selectedNrOfLamps = int.Parse(nrOfLampsString);
                string selectedLamp = aNrXLamps.Substring(selectedIndex+2);
				lCodes.Add("PhotometricProduct.LampName"  + " = " + @"'" + selectedLamp.Replace("'", "''") + @"'");
				lCodes.Add("PhotometricProduct.NrOfLamps" + " = " + selectedNrOfLamps.ToString());
			}
			return lCodes;
		}

		/// <summary>
		/// Refills the housing list with the values still possible for the other choices and
		/// reselects aHousing; if it is gone IndexOf gives -1, so nothing is selected. A list of
		/// one entry is always selected.
		/// </summary>
		protected override void FillLBHousing(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
		{
			try
			{
				ivLbHousing.BeginUpdate();
				ivLbHousing.Items.Clear();
				
				List<string> lSqlLighting = DatabaseData.DbConnection().Housings( 
					aCriteria,
					ivMarketGroup,
					aHousing, 
					aDistributor, 
					aNrXLamps,
					ivLuminaireTypeSelector.LanguageCode,
					CUtils.ConvertRegionToRegionCode(ivRegion),
                    ivCLO,
                    ivNonCLO);

				foreach (string lHousing in lSqlLighting)
				{
					ivLbHousing.Items.Add(lHousing);
				}

				if (null != aHousing)
				{
					if ("" != aHousing)
					{
						ivLbHousing.SelectedIndex = ivLbHousing.Items.IndexOf(aHousing);
					}
				}

				if (ivLbHousing.Items.Count == 1)
				{
					ivLbHousing.SelectedIndex = 0;
				}

				ivLbHousing.EndUpdate();
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (Exception lInnerEx)
			{
				CDatabaseException lEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_FILLLB_ERROR], lInnerEx);
				lEx.ShowException();
			}
		}

		/// <summary>
		/// Refills the distributor list, showing an empty distributor as "---". The lIndex read
		/// before clearing means aDistributor is reselected only when the list had a selection
		/// before the refill.
		/// </summary>
		protected override void FillLBDistributor(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
		{
			try
			{
				int lIndex = ivLbDistributor.SelectedIndex;
				ivLbDistributor.BeginUpdate();
				ivLbDistributor.Items.Clear();

				
				List<string> lSqlOptics =  DatabaseData.DbConnection().Distributors(
					aCriteria,
					ivMarketGroup,
					aHousing, 
					aDistributor, 
					aNrXLamps,
					ivLuminaireTypeSelector.LanguageCode,
					CUtils.ConvertRegionToRegionCode(ivRegion),
                    ivCLO,
                    ivNonCLO);

				foreach (string lDistributor in lSqlOptics)
				{
	                string lDistToShow = lDistributor;
	                if ("" == lDistToShow)
	                {
	                    lDistToShow = "---";
	                }
					ivLbDistributor.Items.Add(lDistToShow);
				}

				if (null != aDistributor)
				{
					if (0 <= lIndex)
					{
						ivLbDistributor.SelectedIndex = ivLbDistributor.Items.IndexOf(aDistributor);

						// aDistributor "" never matches an item directly, because empty names are
						// shown as "---", so "---" is selected instead.
						if ("" == aDistributor)
						{
							if (-1 == ivLbDistributor.SelectedIndex)
							{
								ivLbDistributor.SelectedIndex = ivLbDistributor.Items.IndexOf("---");
							}
						}
					}
				}

				if (ivLbDistributor.Items.Count == 1)
				{
					ivLbDistributor.SelectedIndex = 0;
				}
				
				ivLbDistributor.EndUpdate();
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (Exception lInnerEx)
			{
				CDatabaseException lEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_FILLLB_ERROR], lInnerEx);
				lEx.ShowException();
			}
		}
		
		/// <summary>
		/// Refills the lamp list with the entries Include accepts, reselects aNrXLamps when
		/// present, and selects a single remaining entry.
		/// </summary>
		protected override void FillLBNrXLamps(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
		{
			try
			{
				ivLbNrXLamps.BeginUpdate();
				ivLbNrXLamps.Items.Clear();
				List<string> lSqlNrOfLamps = DatabaseData.DbConnection().NrXLamps(
					aCriteria,
					ivMarketGroup,
					aHousing,
					aDistributor, 
					aNrXLamps,
					ivLuminaireTypeSelector.LanguageCode,
					CUtils.ConvertRegionToRegionCode(ivRegion),
                    ivCLO,
                    ivNonCLO);

				foreach (string lNrOfLamps in lSqlNrOfLamps)
				{
					if (Include(lNrOfLamps))
					{
						ivLbNrXLamps.Items.Add(lNrOfLamps);
					}
				}

				if (null != aNrXLamps)
				{
					if ("" != aNrXLamps)
					{
						ivLbNrXLamps.SelectedIndex = ivLbNrXLamps.Items.IndexOf(aNrXLamps);
					}
				}

				if (ivLbNrXLamps.Items.Count == 1)
				{
					ivLbNrXLamps.SelectedIndex = 0;
				}
				ivLbNrXLamps.EndUpdate();
			}
			catch (pps.Exceptions.CCommunicationException)
			{
				FormPPSMainTabs lMainForm = ivParentForm as FormPPSMainTabs;
			    if (null != lMainForm)
				{
					lMainForm.PressCommunicationPicture();
				}
			}
			catch (Exception lInnerEx)
			{
				CDatabaseException lEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_FILLLB_ERROR], lInnerEx);
				lEx.ShowException();
			}
		}
		#endregion
		
		/// <summary>
		/// Handles a user choice in the gear or colour combo: the other combo is refilled for the
		/// new value, then the luminaire is read again and the display updated.
		/// SelectionChangeCommitted fires only on user action, so the programmatic refills do not
		/// call back here.
		/// </summary>
		private void Lamp_SelectionChangeCommitted(object sender, EventArgs e)
		{
			string lNrXLamp = null;
			string lDistributor = null;
			string lHousing = null;

			lHousing = ivLbHousing.SelectedItem as string;
			lDistributor = ivLbDistributor.SelectedItem as string;
			if ("---" == lDistributor)
			{
				lDistributor = "";
			}
			lNrXLamp = ivLbNrXLamps.SelectedItem as string;

			if (sender == ivDbBallast)
            {
                FillColour(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
            }
            else if (sender == ivDbColour)
            {
                FillGear(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamp);
            	// FillGear rebuilds the ballast combo, so focus is put back on the colour combo
            	// the user was using.
            	ivDbColour.Focus();
            }

			try
			{
				luminaire.ILuminaire lLuminaire = ReadCurrentSelectedLuminaireFromDatabase();
				// On a failed read the previous display and SharedLuminaire stay as they were.
				if (null != lLuminaire)
				{
					ivEdtReferenceName.Text = lLuminaire.GeneralInfo.ReferenceName;
					ivEdtReferenceName.Enabled = true;
					DisplayPolarIntensityNormalDiagram(lLuminaire);
					SetModelM3DCB(lLuminaire);
					ivPbAdd.Enabled = true;
					ivLblCatalog.Enabled = true;
					ivLblDatasheet.Enabled = true;
					ivCatalogLink = CreateCatalogLink(lLuminaire);
                    ivLuminaireTypeSelector.SharedLuminaire.Copy(lLuminaire);
                    ivLuminaireLoaded = true;
					ivPbExport.Enabled = true;
					ivCbLuminaireAsPoint.Enabled = true;
				}
			}
			catch (CLuminaireDatabaseReadException lEx)
			{
				lEx.ShowException();
			}
		}
		
		/// <summary>
		/// When a luminaire is loaded and the connection has a password, SharedLuminaire is
		/// refreshed from the current selection as the form loses focus.
		/// </summary>
		private void FormDatabase_Leave(object sender, EventArgs e)
		{
			if ( (ivLuminaireLoaded) && (null != DatabaseData.DbConnection().Password) )
			{
				try
				{
                    ivLuminaireTypeSelector.SharedLuminaire.Copy(ReadCurrentSelectedLuminaireFromDatabase());
				}
				catch (CLuminaireDatabaseReadException lEx)
				{
					lEx.ShowException();
				}
			}
		}

        /// <summary>
        /// Forwards to the base Selection_SelectionChangeCommitted handler.
        /// </summary>
        private void ivDbSelection1_SelectionChangeCommitted(object sender, EventArgs ea)
        {
            this.Selection_SelectionChangeCommitted(sender, ea);
        }

        private void Export_Click(object sender, System.EventArgs e)
        {
            string lText2 = null;
            string lNrXLamps = null;
            string lHousing = null;
            string lDistributor = null;
            lHousing = ivLbHousing.SelectedItem as string;
            lDistributor = ivLbDistributor.SelectedItem as string;
            if ("---" == lDistributor)
            {
                lDistributor = "";
            }
            lNrXLamps = ivLbNrXLamps.SelectedItem as string;
            lText2 = ivDbBallast.SelectedItem as string;
			string lText4 = ivDbColour.SelectedItem as string;

            ExportLuminaire(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamps, lText2, lText4);
        }
        
        /// <summary>
        /// Hands ivCatalogLink, built by CreateCatalogLink when a luminaire loads, to
        /// Process.Start.
        /// </summary>
        private void ivLblCatalog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(ivCatalogLink);
		}

		private void ivLblDatasheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Reads the current selection again rather than reusing SharedLuminaire; a failed read
			// opens no datasheet.
			luminaire.ILuminaire lLuminaire = ReadCurrentSelectedLuminaireFromDatabase();
			if (null  != lLuminaire)
			{
				// The market group "Indoor" opens the indoor datasheet; every other value opens
				// the outdoor one.
				if (ivMarketGroup == "Indoor")
				{
				FormContentDatasheetIndoor lForm = new FormContentDatasheetIndoor(ivLuminaireTypeSelector,
					lLuminaire);
				lForm.ShowDialog();

				}
				else
				{
					FormContentDatasheetOutdoor lForm = new FormContentDatasheetOutdoor(ivLuminaireTypeSelector,
						lLuminaire);
					lForm.ShowDialog();
				}
			}
		}
		
		private void ivLblDatasheet_Layout(object sender, LayoutEventArgs e)
		{
            if (ivSavePosition)
            {
                ivPosition = ivLblDatasheet.Location;
                ivSavePosition = false;
            }
		}
		
		/// <summary>
		/// Keeps the auto-sized link's right edge at ivPosition.X: a text measuring 60 pixels with
		/// X at 332 puts the label at 272.
		/// </summary>
		private void ivLblDatasheet_TextChanged(object sender, EventArgs e)
		{
			Bitmap _OffScreenBmp;
			Graphics _OffScreenDC; 
			float fl;
			
			ivLblDatasheet_Layout(sender, null); // the designer location, where no layout has run yet (Mono)
			// MeasureString needs a Graphics; a 1x1 bitmap supplies one without needing the
			// control's window handle.
			_OffScreenBmp = new Bitmap(1, 1);
			_OffScreenDC = Graphics.FromImage(_OffScreenBmp);
			fl = _OffScreenDC.MeasureString(ivLblDatasheet.Text, ivLblDatasheet.Font).Width;
			ivLblDatasheet.Location = new Point(ivPosition.X - (int)fl, ivPosition.Y);
			_OffScreenBmp.Dispose();
			_OffScreenDC.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != components))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Fixed Ivaluses
		/// <summary>
		/// Controls created in InitializeComponent; the filter group, filter lists, Add, Export,
		/// Close and the two checkboxes used here come from FormDatabaseCommon.
		/// </summary>
		private Label ivLblNrOfLuminaires;
        private TextBox ivEdtNrOfLuminaires;
		private GroupBox ivGrpSelectedLuminaire;
		private TextBox ivEdtReferenceName;
		private Label ivLblDialuxReferenceName;
		private GroupBox ivGrpProduct;
		private PictureBox ivPctPicture;
		private GroupBox ivGrpTechSpec;
		private myComboBox ivDbColour;
		private Label ivLblColour;
		private myComboBox ivDbBallast;
		private Label ivLblBallast;
		private myButton2 ivPbFilterReset;
		private PictureBox ivPctPolar;
		private Label ivLblLOR;
		private Label ivLblSystemPower;
		private Label ivLblSystemFlux;
		private Label ivLblTotalLampFlux;
		private TextBox ivEdtDescription;
		private LinkLabel ivLblCatalog;
		private LinkLabel ivLblDatasheet;
        private Label ivLblDimensions;
        private myButton2 ivPbFilterResetDistributor;
        private myButton2 ivPbFilterResetLightSource;
        private Label ivLblTotalLampFluxValue;
        private Label ivLblLORValue;
        private Label ivLblSystemFluxValue;
        private Label ivLblSystemPowerValue;
        private Label ivLblDimensionsValue;
        private Panel panel1;
		private IContainer components;



		/// <summary>
		/// Builds the lamp and product controls, adds three reset buttons and the count box into
		/// the inherited filter group, and wires the inherited filter lists, Add and Export to
		/// handlers in this form. Each SetChildIndex(…, 0) moves a control to the front, so the
		/// last one called ends up on top. The datasheet link gets its Layout and TextChanged
		/// handlers here, which drive its right alignment.
		/// </summary>
		private void InitializeComponent()
		{
			this.ivLblNrOfLuminaires = new System.Windows.Forms.Label();
			this.ivEdtNrOfLuminaires = new System.Windows.Forms.TextBox();
			this.ivGrpSelectedLuminaire = new System.Windows.Forms.GroupBox();
			this.ivEdtReferenceName = new System.Windows.Forms.TextBox();
			this.ivLblDialuxReferenceName = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ivGrpProduct = new System.Windows.Forms.GroupBox();
			this.ivEdtDescription = new System.Windows.Forms.TextBox();
			this.ivPctPicture = new System.Windows.Forms.PictureBox();
			this.ivGrpTechSpec = new System.Windows.Forms.GroupBox();
			this.ivLblDimensions = new System.Windows.Forms.Label();
			this.ivLblDimensionsValue = new System.Windows.Forms.Label();
			this.ivLblSystemPowerValue = new System.Windows.Forms.Label();
			this.ivLblSystemFluxValue = new System.Windows.Forms.Label();
			this.ivLblLORValue = new System.Windows.Forms.Label();
			this.ivLblTotalLampFluxValue = new System.Windows.Forms.Label();
			this.ivLblDatasheet = new System.Windows.Forms.LinkLabel();
			this.ivLblCatalog = new System.Windows.Forms.LinkLabel();
			this.ivLblSystemPower = new System.Windows.Forms.Label();
			this.ivLblSystemFlux = new System.Windows.Forms.Label();
			this.ivLblTotalLampFlux = new System.Windows.Forms.Label();
			this.ivDbColour = new pps.myComboBox();
			this.ivLblLOR = new System.Windows.Forms.Label();
			this.ivLblColour = new System.Windows.Forms.Label();
			this.ivLblBallast = new System.Windows.Forms.Label();
			this.ivDbBallast = new pps.myComboBox();
			this.ivPctPolar = new System.Windows.Forms.PictureBox();
			this.ivPbFilterReset = new pps.myButton2();
			this.ivPbFilterResetDistributor = new pps.myButton2();
			this.ivPbFilterResetLightSource = new pps.myButton2();
			this.ivGrpFilter.SuspendLayout();
			this.ivGrpSelectedLuminaire.SuspendLayout();
			this.ivGrpProduct.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ivPctPicture)).BeginInit();
			this.ivGrpTechSpec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).BeginInit();
			this.SuspendLayout();
			//ivGrpFilter
			//
			this.ivGrpFilter.Controls.Add(this.ivPbFilterResetLightSource);
			this.ivGrpFilter.Controls.Add(this.ivEdtNrOfLuminaires);
			this.ivGrpFilter.Controls.Add(this.ivPbFilterResetDistributor);
			this.ivGrpFilter.Controls.Add(this.ivPbFilterReset);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelectionValue2, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelection2, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelection1, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelectionValue3, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelectionValue1, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivPbFilterReset, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivRbIndoor, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivRbOutdoor, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelection3, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivLblHousing, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivLblDistributor, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivLblNrXLamps, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivLbHousing, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivLbDistributor, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivLbNrXLamps, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivPbFilterResetDistributor, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivEdtNrOfLuminaires, 0);
			this.ivGrpFilter.Controls.SetChildIndex(this.ivPbFilterResetLightSource, 0);
			
			this.ivLbNrXLamps.SelectedIndexChanged += new System.EventHandler(this.ivFilter_SelectedIndexChanged);
			this.ivLbDistributor.SelectedIndexChanged += new System.EventHandler(this.ivFilter_SelectedIndexChanged);
			this.ivLbHousing.SelectedIndexChanged += new System.EventHandler(this.ivFilter_SelectedIndexChanged);
			this.ivPbAdd.Click += new System.EventHandler(this.Add_Click);
			
			this.ivPbExport.Location = new System.Drawing.Point(526, 513);
			this.ivPbExport.Click += new System.EventHandler(this.Export_Click);
			// 
			// ivLblNrOfLuminaires
			// 
			this.ivLblNrOfLuminaires.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.ivLblNrOfLuminaires.ForeColor = System.Drawing.Color.Black;
			this.ivLblNrOfLuminaires.Location = new System.Drawing.Point(669, 77);
			this.ivLblNrOfLuminaires.Name = "ivLblNrOfLuminaires";
			this.ivLblNrOfLuminaires.Size = new System.Drawing.Size(144, 13);
			this.ivLblNrOfLuminaires.TabIndex = 31;
			this.ivLblNrOfLuminaires.Text = "No. of Luminaires:";
			this.ivLblNrOfLuminaires.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ivEdtNrOfLuminaires
			// 
			this.ivEdtNrOfLuminaires.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.ivEdtNrOfLuminaires.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ivEdtNrOfLuminaires.Location = new System.Drawing.Point(803, 75);
			this.ivEdtNrOfLuminaires.Name = "ivEdtNrOfLuminaires";
			this.ivEdtNrOfLuminaires.ReadOnly = true;
			this.ivEdtNrOfLuminaires.Size = new System.Drawing.Size(42, 13);
			this.ivEdtNrOfLuminaires.TabIndex = 32;
			this.ivEdtNrOfLuminaires.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ivGrpSelectedLuminaire
			// 
			this.ivGrpSelectedLuminaire.Controls.Add(this.ivEdtReferenceName);
			this.ivGrpSelectedLuminaire.Controls.Add(this.ivLblDialuxReferenceName);
			this.ivGrpSelectedLuminaire.Controls.Add(this.panel1);
			this.ivGrpSelectedLuminaire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
			this.ivGrpSelectedLuminaire.Location = new System.Drawing.Point(14, 433);
			this.ivGrpSelectedLuminaire.Name = "ivGrpSelectedLuminaire";
			this.ivGrpSelectedLuminaire.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
			this.ivGrpSelectedLuminaire.Size = new System.Drawing.Size(507, 63);
			this.ivGrpSelectedLuminaire.TabIndex = 37;
			this.ivGrpSelectedLuminaire.TabStop = false;
			this.ivGrpSelectedLuminaire.Text = "Selected Luminaire";
			// 
			// ivEdtReferenceName
			// 
			this.ivEdtReferenceName.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ivEdtReferenceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ivEdtReferenceName.Location = new System.Drawing.Point(8, 32);
			this.ivEdtReferenceName.Name = "ivEdtReferenceName";
			this.ivEdtReferenceName.ReadOnly = true;
			this.ivEdtReferenceName.Size = new System.Drawing.Size(490, 13);
			this.ivEdtReferenceName.TabIndex = 1;
			// 
			// ivLblDialuxReferenceName
			// 
			this.ivLblDialuxReferenceName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblDialuxReferenceName.Location = new System.Drawing.Point(5, 16);
			this.ivLblDialuxReferenceName.Name = "ivLblDialuxReferenceName";
			this.ivLblDialuxReferenceName.Size = new System.Drawing.Size(415, 13);
			this.ivLblDialuxReferenceName.TabIndex = 0;
			this.ivLblDialuxReferenceName.Text = "Reference Name";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Gainsboro;
			this.panel1.Location = new System.Drawing.Point(7, 31);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(492, 15);
			this.panel1.TabIndex = 2;
			// 
			// ivGrpProduct
			// 
			this.ivGrpProduct.Controls.Add(this.ivEdtDescription);
			this.ivGrpProduct.Controls.Add(this.ivPctPicture);
			this.ivGrpProduct.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
			this.ivGrpProduct.Location = new System.Drawing.Point(14, 251);
			this.ivGrpProduct.Name = "ivGrpProduct";
			this.ivGrpProduct.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
			this.ivGrpProduct.Size = new System.Drawing.Size(507, 176);
			this.ivGrpProduct.TabIndex = 36;
			this.ivGrpProduct.TabStop = false;
			this.ivGrpProduct.Text = "Product";
			// 
			// ivEdtDescription
			// 
			this.ivEdtDescription.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ivEdtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ivEdtDescription.Location = new System.Drawing.Point(195, 10);
			this.ivEdtDescription.Multiline = true;
			this.ivEdtDescription.Name = "ivEdtDescription";
			this.ivEdtDescription.ReadOnly = true;
			this.ivEdtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ivEdtDescription.Size = new System.Drawing.Size(312, 161);
			this.ivEdtDescription.TabIndex = 1;
			// 
			// ivPctPicture
			// 
			this.ivPctPicture.Location = new System.Drawing.Point(14, 31);
			this.ivPctPicture.Name = "ivPctPicture";
			this.ivPctPicture.Size = new System.Drawing.Size(166, 120);
			this.ivPctPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.ivPctPicture.TabIndex = 0;
			this.ivPctPicture.TabStop = false;
			// 
			// ivGrpTechSpec
			// 
			this.ivGrpTechSpec.Controls.Add(this.ivLblDimensions);
			this.ivGrpTechSpec.Controls.Add(this.ivLblDimensionsValue);
			this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPowerValue);
			this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFluxValue);
			this.ivGrpTechSpec.Controls.Add(this.ivLblLORValue);
			this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFluxValue);
			this.ivGrpTechSpec.Controls.Add(this.ivLblDatasheet);
			this.ivGrpTechSpec.Controls.Add(this.ivLblCatalog);
			this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPower);
			this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFlux);
			this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFlux);
			this.ivGrpTechSpec.Controls.Add(this.ivDbColour);
			this.ivGrpTechSpec.Controls.Add(this.ivLblLOR);
			this.ivGrpTechSpec.Controls.Add(this.ivLblColour);
			this.ivGrpTechSpec.Controls.Add(this.ivLblBallast);
			this.ivGrpTechSpec.Controls.Add(this.ivDbBallast);
			this.ivGrpTechSpec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
			this.ivGrpTechSpec.Location = new System.Drawing.Point(527, 251);
			this.ivGrpTechSpec.Name = "ivGrpTechSpec";
			this.ivGrpTechSpec.Size = new System.Drawing.Size(341, 245);
			this.ivGrpTechSpec.TabIndex = 35;
			this.ivGrpTechSpec.TabStop = false;
			this.ivGrpTechSpec.Text = "Technical Specification";
			// 
			// ivLblDimensions
			// 
			this.ivLblDimensions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblDimensions.Location = new System.Drawing.Point(168, 99);
			this.ivLblDimensions.Name = "ivLblDimensions";
			this.ivLblDimensions.Size = new System.Drawing.Size(69, 13);
			this.ivLblDimensions.TabIndex = 7;
			this.ivLblDimensions.Text = "Dimensions";
			this.ivLblDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ivLblDimensionsValue
			// 
			this.ivLblDimensionsValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblDimensionsValue.Location = new System.Drawing.Point(230, 99);
			this.ivLblDimensionsValue.Name = "ivLblDimensionsValue";
			this.ivLblDimensionsValue.Size = new System.Drawing.Size(102, 13);
			this.ivLblDimensionsValue.TabIndex = 12;
			this.ivLblDimensionsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ivLblSystemPowerValue
			// 
			this.ivLblSystemPowerValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblSystemPowerValue.Location = new System.Drawing.Point(257, 80);
			this.ivLblSystemPowerValue.Name = "ivLblSystemPowerValue";
			this.ivLblSystemPowerValue.Size = new System.Drawing.Size(75, 13);
			this.ivLblSystemPowerValue.TabIndex = 11;
			this.ivLblSystemPowerValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ivLblSystemFluxValue
			// 
			this.ivLblSystemFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblSystemFluxValue.Location = new System.Drawing.Point(257, 62);
			this.ivLblSystemFluxValue.Name = "ivLblSystemFluxValue";
			this.ivLblSystemFluxValue.Size = new System.Drawing.Size(75, 13);
			this.ivLblSystemFluxValue.TabIndex = 10;
			this.ivLblSystemFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ivLblLORValue
			// 
			this.ivLblLORValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblLORValue.Location = new System.Drawing.Point(289, 42);
			this.ivLblLORValue.Name = "ivLblLORValue";
			this.ivLblLORValue.Size = new System.Drawing.Size(43, 13);
			this.ivLblLORValue.TabIndex = 9;
			this.ivLblLORValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ivLblTotalLampFluxValue
			// 
			this.ivLblTotalLampFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblTotalLampFluxValue.Location = new System.Drawing.Point(257, 24);
			this.ivLblTotalLampFluxValue.Name = "ivLblTotalLampFluxValue";
			this.ivLblTotalLampFluxValue.Size = new System.Drawing.Size(75, 13);
			this.ivLblTotalLampFluxValue.TabIndex = 8;
			this.ivLblTotalLampFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ivLblDatasheet
			// 
			this.ivLblDatasheet.AutoSize = true;
			this.ivLblDatasheet.Enabled = false;
			this.ivLblDatasheet.Location = new System.Drawing.Point(332, 224);
			this.ivLblDatasheet.Name = "ivLblDatasheet";
			this.ivLblDatasheet.Size = new System.Drawing.Size(13, 13);
			this.ivLblDatasheet.TabIndex = 6;
			this.ivLblDatasheet.TabStop = true;
			this.ivLblDatasheet.Text = "^";
			this.ivLblDatasheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLblDatasheet_LinkClicked);
			this.ivLblDatasheet.TextChanged += new System.EventHandler(this.ivLblDatasheet_TextChanged);
			this.ivLblDatasheet.Layout += new System.Windows.Forms.LayoutEventHandler(this.ivLblDatasheet_Layout);
			// 
			// ivLblCatalog
			// 
			this.ivLblCatalog.AutoSize = true;
			this.ivLblCatalog.Enabled = false;
			this.ivLblCatalog.Location = new System.Drawing.Point(4, 224);
			this.ivLblCatalog.Name = "ivLblCatalog";
			this.ivLblCatalog.Size = new System.Drawing.Size(161, 13);
			this.ivLblCatalog.TabIndex = 5;
			this.ivLblCatalog.TabStop = true;
			this.ivLblCatalog.Text = "Product details on online catalog";
			this.ivLblCatalog.Visible = false;
			this.ivLblCatalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLblCatalog_LinkClicked);
			// 
			// ivLblSystemPower
			// 
			this.ivLblSystemPower.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblSystemPower.Location = new System.Drawing.Point(168, 80);
			this.ivLblSystemPower.Name = "ivLblSystemPower";
			this.ivLblSystemPower.Size = new System.Drawing.Size(115, 13);
			this.ivLblSystemPower.TabIndex = 4;
			this.ivLblSystemPower.Text = "System Power";
			this.ivLblSystemPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ivLblSystemFlux
			// 
			this.ivLblSystemFlux.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblSystemFlux.Location = new System.Drawing.Point(168, 62);
			this.ivLblSystemFlux.Name = "ivLblSystemFlux";
			this.ivLblSystemFlux.Size = new System.Drawing.Size(115, 13);
			this.ivLblSystemFlux.TabIndex = 3;
			this.ivLblSystemFlux.Text = "System Flux";
			this.ivLblSystemFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ivLblTotalLampFlux
			// 
			this.ivLblTotalLampFlux.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblTotalLampFlux.Location = new System.Drawing.Point(168, 24);
			this.ivLblTotalLampFlux.Name = "ivLblTotalLampFlux";
			this.ivLblTotalLampFlux.Size = new System.Drawing.Size(115, 13);
			this.ivLblTotalLampFlux.TabIndex = 2;
			this.ivLblTotalLampFlux.Text = "Total Lamp Flux";
			this.ivLblTotalLampFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ivDbColour
			// 
			this.ivDbColour.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ivDbColour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ivDbColour.FormattingEnabled = true;
			this.ivDbColour.Location = new System.Drawing.Point(171, 179);
			this.ivDbColour.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.ivDbColour.Name = "ivDbColour";
			this.ivDbColour.Size = new System.Drawing.Size(161, 21);
			this.ivDbColour.TabIndex = 3;
			this.ivDbColour.SelectionChangeCommitted += new System.EventHandler(this.Lamp_SelectionChangeCommitted);
			// 
			// ivLblLOR
			// 
			this.ivLblLOR.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblLOR.Location = new System.Drawing.Point(168, 42);
			this.ivLblLOR.Name = "ivLblLOR";
			this.ivLblLOR.Size = new System.Drawing.Size(115, 13);
			this.ivLblLOR.TabIndex = 0;
			this.ivLblLOR.Text = "L.O.R";
			this.ivLblLOR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ivLblColour
			// 
			this.ivLblColour.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblColour.Location = new System.Drawing.Point(172, 163);
			this.ivLblColour.Name = "ivLblColour";
			this.ivLblColour.Size = new System.Drawing.Size(146, 13);
			this.ivLblColour.TabIndex = 2;
			this.ivLblColour.Text = "Colour";
			// 
			// ivLblBallast
			// 
			this.ivLblBallast.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblBallast.Location = new System.Drawing.Point(172, 119);
			this.ivLblBallast.Name = "ivLblBallast";
			this.ivLblBallast.Size = new System.Drawing.Size(146, 13);
			this.ivLblBallast.TabIndex = 0;
			this.ivLblBallast.Text = "Ballast";
			// 
			// ivDbBallast
			// 
			this.ivDbBallast.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ivDbBallast.FormattingEnabled = true;
			this.ivDbBallast.Location = new System.Drawing.Point(171, 136);
			this.ivDbBallast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.ivDbBallast.Name = "ivDbBallast";
			this.ivDbBallast.Size = new System.Drawing.Size(161, 21);
			this.ivDbBallast.TabIndex = 1;
			this.ivDbBallast.SelectionChangeCommitted += new System.EventHandler(this.Lamp_SelectionChangeCommitted);
			// 
			// ivPctPolar
			// 
			this.ivPctPolar.Location = new System.Drawing.Point(540, 271);
			this.ivPctPolar.Name = "ivPctPolar";
			this.ivPctPolar.Size = new System.Drawing.Size(154, 189);
			this.ivPctPolar.TabIndex = 0;
			this.ivPctPolar.TabStop = false;
			// 
			// ivPbFilterReset
			// 
			this.ivPbFilterReset.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ivPbFilterReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbFilterReset.FocusRectangleEnabled = true;
			this.ivPbFilterReset.ForeColor = System.Drawing.Color.White;
			this.ivPbFilterReset.Image = null;
			this.ivPbFilterReset.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbFilterReset.Location = new System.Drawing.Point(68, 212);
			this.ivPbFilterReset.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbFilterReset.Name = "ivPbFilterReset";
			this.ivPbFilterReset.OffsetPressedContent = true;
			this.ivPbFilterReset.Size = new System.Drawing.Size(91, 23);
			this.ivPbFilterReset.StretchImage = false;
			this.ivPbFilterReset.TabIndex = 6;
			this.ivPbFilterReset.Text = "Reset";
			this.ivPbFilterReset.TextDropShadow = false;
			this.ivPbFilterReset.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbFilterReset.UseVisualStyleBackColor = false;
			this.ivPbFilterReset.Click += new System.EventHandler(this.FilterResetAll_Click);
			// 
			// ivPbFilterResetDistributor
			// 
			this.ivPbFilterResetDistributor.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ivPbFilterResetDistributor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbFilterResetDistributor.FocusRectangleEnabled = true;
			this.ivPbFilterResetDistributor.ForeColor = System.Drawing.Color.White;
			this.ivPbFilterResetDistributor.Image = null;
			this.ivPbFilterResetDistributor.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbFilterResetDistributor.Location = new System.Drawing.Point(310, 212);
			this.ivPbFilterResetDistributor.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbFilterResetDistributor.Name = "ivPbFilterResetDistributor";
			this.ivPbFilterResetDistributor.OffsetPressedContent = true;
			this.ivPbFilterResetDistributor.Size = new System.Drawing.Size(91, 23);
			this.ivPbFilterResetDistributor.StretchImage = false;
			this.ivPbFilterResetDistributor.TabIndex = 69;
			this.ivPbFilterResetDistributor.Text = "Reset";
			this.ivPbFilterResetDistributor.TextDropShadow = false;
			this.ivPbFilterResetDistributor.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbFilterResetDistributor.UseVisualStyleBackColor = false;
			this.ivPbFilterResetDistributor.Click += new System.EventHandler(this.FilterResetDistributor_Click);
			// 
			// ivPbFilterResetLightSource
			// 
			this.ivPbFilterResetLightSource.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ivPbFilterResetLightSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbFilterResetLightSource.FocusRectangleEnabled = true;
			this.ivPbFilterResetLightSource.ForeColor = System.Drawing.Color.White;
			this.ivPbFilterResetLightSource.Image = null;
			this.ivPbFilterResetLightSource.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbFilterResetLightSource.Location = new System.Drawing.Point(618, 212);
			this.ivPbFilterResetLightSource.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbFilterResetLightSource.Name = "ivPbFilterResetLightSource";
			this.ivPbFilterResetLightSource.OffsetPressedContent = true;
			this.ivPbFilterResetLightSource.Size = new System.Drawing.Size(91, 23);
			this.ivPbFilterResetLightSource.StretchImage = false;
			this.ivPbFilterResetLightSource.TabIndex = 70;
			this.ivPbFilterResetLightSource.Text = "Reset";
			this.ivPbFilterResetLightSource.TextDropShadow = false;
			this.ivPbFilterResetLightSource.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbFilterResetLightSource.UseVisualStyleBackColor = false;
			this.ivPbFilterResetLightSource.Click += new System.EventHandler(this.FilterResetLightSource_Click);
			// 
			// FormDatabase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.ivPctPolar);
			this.Controls.Add(this.ivLblNrOfLuminaires);
			this.Controls.Add(this.ivGrpSelectedLuminaire);
			this.Controls.Add(this.ivGrpProduct);
			this.Controls.Add(this.ivGrpTechSpec);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FormDatabase";
			this.Leave += new System.EventHandler(this.FormDatabase_Leave);
			this.Controls.SetChildIndex(this.ivGrpTechSpec, 0);
			this.Controls.SetChildIndex(this.ivCbLuminaireAsPoint, 0);
			this.Controls.SetChildIndex(this.ivGrpProduct, 0);
			this.Controls.SetChildIndex(this.ivGrpSelectedLuminaire, 0);
			this.Controls.SetChildIndex(this.ivPbExport, 0);
			this.Controls.SetChildIndex(this.ivPbAdd, 0);
			this.Controls.SetChildIndex(this.ivPbClose, 0);
			this.Controls.SetChildIndex(this.ivCbSendModelM3D, 0);
			this.Controls.SetChildIndex(this.ivGrpFilter, 0);
			this.Controls.SetChildIndex(this.ivLblNrOfLuminaires, 0);
			this.Controls.SetChildIndex(this.ivPctPolar, 0);
			this.ivGrpFilter.ResumeLayout(false);
			this.ivGrpFilter.PerformLayout();
			this.ivGrpSelectedLuminaire.ResumeLayout(false);
			this.ivGrpSelectedLuminaire.PerformLayout();
			this.ivGrpProduct.ResumeLayout(false);
			this.ivGrpProduct.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ivPctPicture)).EndInit();
			this.ivGrpTechSpec.ResumeLayout(false);
			this.ivGrpTechSpec.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
