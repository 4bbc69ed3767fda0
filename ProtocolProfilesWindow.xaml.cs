using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using QuaveLix.Generic.Enums;
using QuaveLix.Wireshark;

namespace QuaveLix
{
    /// <summary>
    /// Interaction logic for ProtocolProfilesWindow.xaml
    /// </summary>
    public partial class ProtocolProfilesWindow : Window
    {
        //*************************************
        // Constructor
        //*************************************
		#region Constructor

		// protocol profiles window constructor
        public ProtocolProfilesWindow ()
        {
            InitializeComponent();
        } // public ProtocolProfilesWindow

		#endregion Constructor

        //*************************************
        // Members
        //*************************************
		#region Members

		// members to hold whether the image buttons are active
		private bool _button_protocol_list_add_active = true;
		private bool _button_protocol_list_copy_active = true;
		private bool _button_protocol_list_delete_active = true;
		private bool _button_protocol_list_item_up_active = true;
		private bool _button_protocol_list_item_down_active = true;
		private bool _button_protocol_list_sort_alpha_active = true;
		private bool _button_protocol_analysis_metrics_add_active = true;
		private bool _button_protocol_analysis_metrics_copy_active = true;
		private bool _button_protocol_analysis_metrics_delete_active = true;

		// lookup lists of protocol abbreviations, header field abbreviations and field types
		private List<string> _protocols = new List<string>();
		private List<string> _header_fields = new List<string>();
		private List<string> _field_types = new List<string>();

		// members to hold the supported address and timestamp type names
		private string _valid_address_types = "";
		private string _valid_timestamp_types = "";

		// member to hold the current wireshark fields
        private WiresharkFields _current_wireshark_fields = new WiresharkFields();
        public WiresharkFields CurrentWiresharkFields
        {
            set { _current_wireshark_fields = value; }
        } // public WiresharkFields CurrentWiresharkFields

        // member to hold the current wireshark field types
        private List<WiresharkFieldType> _wireshark_field_types = new List<WiresharkFieldType>();
        public List<WiresharkFieldType> WiresharkFieldTypes
        {
            set { _wireshark_field_types = value; }
        } // public List<WiresharkFieldType> WiresharkFieldTypes

		// member to hold the protocol analysis metrics
		public static List<WiresharkHeaderField> _protocol_analysis_metrics = new List<WiresharkHeaderField>();

		#endregion Members

		//*************************************
		// Methods
		//*************************************
		#region Methods

		private void CheckWiresharkFieldCoreMetric(CheckBox check_box, TextBox abbr_box, TextBlock field_type, ValidateWiresharkFieldType validation_type)
		{
			bool time_override_enabled = comboBoxCoreMetricTimeOverrideUnits.IsEnabled;

			ToolTip tip = new ToolTip();
			int header_index = 0;
			int type_index = 0;

			// check to see if the override is turned on for this field
			if (check_box.IsChecked == true)
			{
				abbr_box.IsEnabled = true;
				field_type.IsEnabled = true;

				// make sure the field is a known header field and that its type
				// is part of our list of supported field types
				if (!CheckWiresharkProtocolMetric(abbr_box, null, null, field_type, out header_index, out type_index))
				{
					tip.Content = "Please enter a valid Wireshark header field.";
					abbr_box.ToolTip = tip;

					abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushBlank;
					field_type.Text = "";
					if (ValidateWiresharkFieldType.TIMESTAMP == validation_type)
						time_override_enabled = false;
				} // if (!CheckWiresharkProtocolMetric(abbr_box, null, null, field_type, out header_index, out type_index))
				else // valid field
				{
					if (ValidateWiresharkFieldType.ADDRESS == validation_type)
					{
						if (_wireshark_field_types[type_index].IsValidAddress)
						{
							tip.Content = abbr_box.Text + " is a valid address.";
							abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushValid;
						}
						else
						{
							tip.Content = abbr_box.Text + " is not a valid address.\nValid address types include: " + _valid_address_types + ".";
							abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushInvalid;
						}
					}
					else if (ValidateWiresharkFieldType.TIMESTAMP == validation_type)
					{
						if (_wireshark_field_types[type_index].IsValidTimestamp)
						{
							tip.Content = abbr_box.Text + " is a valid timestamp.";
							abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushValid;

							time_override_enabled = true;
						}
						else
						{
							tip.Content = abbr_box.Text + " is not a valid timestamp.\nValid timestamp types include: " + _valid_timestamp_types + ".";
							abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushInvalid;

							time_override_enabled = false;
						}
					}
					else
					{
						tip.Content = abbr_box.Text + " is a valid header field.";
						abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushValid;
					}
					abbr_box.ToolTip = tip;
				} // else valid field
			} // if (check_box.IsChecked == true)
			else
			{
				abbr_box.ToolTip = null;
				abbr_box.IsEnabled = false;
				field_type.IsEnabled = false;
				abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushReadOnly;
				if (ValidateWiresharkFieldType.TIMESTAMP == validation_type)
					time_override_enabled = false;
			}

			comboBoxCoreMetricTimeOverrideUnits.IsEnabled = time_override_enabled;
		} // private void CheckWiresharkFieldCoreMetric(CheckBox check_box, TextBox abbr_box, TextBlock field_type, ValidateWiresharkFieldType validation_type)

		private bool CheckWiresharkProtocolMetric
			(System.Windows.Controls.TextBox abbr_box, System.Windows.Controls.TextBlock name_block,
			 System.Windows.Controls.TextBlock desc_block, System.Windows.Controls.TextBlock type_block,
			 out int header_index, out int type_index)
		{
			bool is_checked = false;
			string name = "";
			string desc = "";
			string type = "";
			ToolTip tip = new ToolTip();

			// clear leading and trailing whitespace
			abbr_box.Text = abbr_box.Text.Trim();

			// check for blank option
			if (String.IsNullOrEmpty(abbr_box.Text))
			{
				tip.Content = "Please enter a valid Wireshark header field.";
				abbr_box.ToolTip = tip;

				abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushBlank;
				name = "";
				desc = "";
				type = "";
				header_index = -1;
				type_index = -1;
				is_checked = false;
			} // if (String.IsNullOrEmpty(abbr_box.Text))
			else
			{
				if (_header_fields.Contains(abbr_box.Text))
				{
					abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushValid;
					tip.Content = abbr_box.Text + " is a valid header field.";
					abbr_box.ToolTip = tip;

					header_index = _header_fields.IndexOf(abbr_box.Text);
					name = _current_wireshark_fields.WiresharkHeaderFields[header_index].Name;
					desc = _current_wireshark_fields.WiresharkHeaderFields[header_index].FieldDescription;

					type_index = _field_types.IndexOf(_current_wireshark_fields.WiresharkHeaderFields[header_index].Type);
					type = type_index == -1 ? "" : _wireshark_field_types[type_index].Name;

					is_checked = type_index != -1;
				} // if (_header_fields.Contains(abbr_box.Text))
				else
				{
					tip.Content = abbr_box.Text + " is not a valid header field.";
					abbr_box.ToolTip = tip;

					abbr_box.Background = Generic.Constants.TextBoxBackgroundBrushInvalid;
					name = "";
					desc = "";
					type = "";
					header_index = -1;
					type_index = -1;
					is_checked = false;
				} // else
			} // else

			if(null != name_block) name_block.Text = name;
			if (null != desc_block) desc_block.Text = desc;
			if (null != type_block) type_block.Text = type;

			return is_checked;
		} // private bool CheckWiresharkProtocolMetric ...

		private bool CheckWiresharkProtocolMetric
			(System.Windows.Controls.TextBox abbr_box, System.Windows.Controls.TextBlock name_block,
			 System.Windows.Controls.TextBlock desc_block, System.Windows.Controls.TextBlock type_block)
		{
			int header_index, type_index;
			return CheckWiresharkProtocolMetric(abbr_box, name_block, desc_block, type_block, out header_index, out type_index);
		} // private bool CheckWiresharkProtocolMetric

		#endregion Methods

		//*************************************
		// Event Handlers
		//*************************************
		#region EventHandlers

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			textBoxCoreMetricTimeOverride.Background = Generic.Constants.TextBoxBackgroundBrushReadOnly;
			textBoxCoreMetricSrcAddressOverride.Background = Generic.Constants.TextBoxBackgroundBrushReadOnly;
			textBoxCoreMetricDstAddressOverride.Background = Generic.Constants.TextBoxBackgroundBrushReadOnly;

			buttonApply.IsEnabled = false;
			buttonRevert.IsEnabled = false;

			// populate the lists of everything that we will need to compare against
			// this could be more efficient and just be done in one call but I am implementing like
			// this so I can better change them as I use them differently.  They should indicate
			// a lookup value
			for (int i = 0; i < _current_wireshark_fields.WiresharkProtocols.Count; i++)
				_protocols.Add(_current_wireshark_fields.WiresharkProtocols[i].Abbreviation);
			for (int i = 0; i < _current_wireshark_fields.WiresharkHeaderFields.Count; i++)
				_header_fields.Add(_current_wireshark_fields.WiresharkHeaderFields[i].Abbreviation);
			for (int i = 0; i < _wireshark_field_types.Count; i++)
				_field_types.Add(_wireshark_field_types[i].WiresharkType);

			// store the combo box values for core metric time units
			comboBoxCoreMetricTimeOverrideUnits.Items.Add("s");
			comboBoxCoreMetricTimeOverrideUnits.Items.Add("ms");
			comboBoxCoreMetricTimeOverrideUnits.Items.Add("us");
			comboBoxCoreMetricTimeOverrideUnits.Items.Add("ns");
			comboBoxCoreMetricTimeOverrideUnits.Items.Add("ticks");

			// get the valid address types that are supported
			_valid_address_types = "";
			for (int i = 0; i < _field_types.Count; i++)
			{
				if (_wireshark_field_types[i].IsValidAddress)
					_valid_address_types += _wireshark_field_types[i].Name + ", ";
			} // for (int i = 0; i < _field_types.Count; i++)
			if (_valid_address_types.Length >= 2)
				_valid_address_types = _valid_address_types.Remove(_valid_address_types.Length - 2);

			// get the valid timestamp types that are supported
			_valid_timestamp_types = "";
			for (int i = 0; i < _field_types.Count; i++)
			{
				if (_wireshark_field_types[i].IsValidTimestamp)
					_valid_timestamp_types += _wireshark_field_types[i].Name + ", ";
			} // for (int i = 0; i < _field_types.Count; i++)
			if (_valid_timestamp_types.Length >= 2)
				_valid_timestamp_types = _valid_timestamp_types.Remove(_valid_timestamp_types.Length - 2);
		} // private void Window_Loaded(object sender, RoutedEventArgs e)

		// ok button clicked
		private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        } // private void buttonOk_Click(object sender, RoutedEventArgs e)

		// apply button clicked
        private void buttonApply_Click(object sender, RoutedEventArgs e)
        {
        } // private void buttonApply_Click(object sender, RoutedEventArgs e)

		// revert button clicked
        private void buttonRevert_Click(object sender, RoutedEventArgs e)
        {
        } // private void buttonRevert_Click(object sender, RoutedEventArgs e)

		// textbox name text changed
		private void textBoxName_TextChanged(object sender, TextChangedEventArgs e)
		{
		} // private void textBoxName_TextChanged(object sender, TextChangedEventArgs e)

		// protocol list add button clicked
		private void buttonProtocolListAdd_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolListAdd_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolListAdd_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_add_active)
				imageProtocolListItemAdd.Source = new BitmapImage(new Uri("Images/Green%20Plus%2024%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolListAdd_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolListAdd_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_add_active)
				imageProtocolListItemAdd.Source = new BitmapImage(new Uri("Images/Green%20Plus%2024%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolListAdd_MouseLeave(object sender, MouseEventArgs e)

		// protocol list copy button clicked
		private void buttonProtocolListCopy_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolListCopy_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolListCopy_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_copy_active)
				imageProtocolListItemCopy.Source = new BitmapImage(new Uri("Images/Copy%2024%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolListCopy_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolListCopy_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_copy_active)
				imageProtocolListItemCopy.Source = new BitmapImage(new Uri("Images/Copy%2024%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolListCopy_MouseLeave(object sender, MouseEventArgs e)

		// protocol list delete button clicked
		private void buttonProtocolListDelete_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolListDelete_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolListDelete_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_delete_active)
				imageProtocolListItemDelete.Source = new BitmapImage(new Uri("Images/Red%20Delete%2024%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolListDelete_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolListDelete_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_delete_active)
				imageProtocolListItemDelete.Source = new BitmapImage(new Uri("Images/Red%20Delete%2024%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolListDelete_MouseLeave(object sender, MouseEventArgs e)

		// protocol list item up button clicked
		private void buttonProtocolListItemUp_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolListItemUp_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolListItemUp_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_item_up_active)
				imageProtocolListItemUp.Source = new BitmapImage(new Uri("Images/Blue%20Arrow%20Up%2024%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolListItemUp_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolListItemUp_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_item_up_active)
				imageProtocolListItemUp.Source = new BitmapImage(new Uri("Images/Blue%20Arrow%20Up%2024%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolListItemUp_MouseLeave(object sender, MouseEventArgs e)

		// protocol list item down button clicked
		private void buttonProtocolListItemDown_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolListItemDown_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolListItemDown_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_item_down_active)
				imageProtocolListItemDown.Source = new BitmapImage(new Uri("Images/Blue%20Arrow%20Down%2024%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolListItemDown_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolListItemDown_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_item_down_active)
				imageProtocolListItemDown.Source = new BitmapImage(new Uri("Images/Blue%20Arrow%20Down%2024%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolListItemDown_MouseLeave(object sender, MouseEventArgs e)

		// protocol list sort button clicked
		private void buttonProtocolListSortAlpha_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolListSortAlpha_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolListSortAlpha_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_sort_alpha_active)
				imageProtocolListSortAlpha.Source = new BitmapImage(new Uri("Images/Sort%20A%20to%20Z%2024%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolListSortAlpha_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolListSortAlpha_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_list_sort_alpha_active)
				imageProtocolListSortAlpha.Source = new BitmapImage(new Uri("Images/Sort%20A%20to%20Z%2024%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolListSortAlpha_MouseLeave(object sender, MouseEventArgs e)

		// core metric time override
		private void checkBoxCoreMetricTimeOverride_Checked(object sender, RoutedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricTimeOverride, textBoxCoreMetricTimeOverride, textBlockCoreMetricTimeFieldType, ValidateWiresharkFieldType.TIMESTAMP);
		} // private void checkBoxCoreMetricTimeOverride_Checked(object sender, RoutedEventArgs e)

		private void checkBoxCoreMetricTimeOverride_Unchecked(object sender, RoutedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricTimeOverride, textBoxCoreMetricTimeOverride, textBlockCoreMetricTimeFieldType, ValidateWiresharkFieldType.TIMESTAMP);
		} // private void checkBoxCoreMetricTimeOverride_Unchecked(object sender, RoutedEventArgs e)

		private void textBoxCoreMetricTimeOverride_TextChanged(object sender, TextChangedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricTimeOverride, textBoxCoreMetricTimeOverride, textBlockCoreMetricTimeFieldType, ValidateWiresharkFieldType.TIMESTAMP);
		} // private void textBoxCoreMetricTimeOverride_TextChanged(object sender, TextChangedEventArgs e)

		private void comboBoxCoreMetricTimeOverrideUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		} // private void comboBoxCoreMetricTimeOverrideUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)

		// core metric source address override
		private void checkBoxCoreMetricSrcAddressOverride_Checked(object sender, RoutedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricSrcAddressOverride, textBoxCoreMetricSrcAddressOverride, textBlockCoreMetricSrcAddressFieldType, ValidateWiresharkFieldType.ADDRESS);
		} // private void checkBoxCoreMetricSrcAddressOverride_Checked(object sender, RoutedEventArgs e)

		private void checkBoxCoreMetricSrcAddressOverride_Unchecked(object sender, RoutedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricSrcAddressOverride, textBoxCoreMetricSrcAddressOverride, textBlockCoreMetricSrcAddressFieldType, ValidateWiresharkFieldType.ADDRESS);
		} // private void checkBoxCoreMetricSrcAddressOverride_Unchecked(object sender, RoutedEventArgs e)

		private void textBoxCoreMetricSrcAddressOverride_TextChanged(object sender, TextChangedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricSrcAddressOverride, textBoxCoreMetricSrcAddressOverride, textBlockCoreMetricSrcAddressFieldType, ValidateWiresharkFieldType.ADDRESS);
		} // private void textBoxCoreMetricSrcAddressOverride_TextChanged(object sender, TextChangedEventArgs e)

		// core metric destination address override
		private void checkBoxCoreMetricDstAddressOverride_Checked(object sender, RoutedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricDstAddressOverride, textBoxCoreMetricDstAddressOverride, textBlockCoreMetricDstAddressFieldType, ValidateWiresharkFieldType.ADDRESS);
		} // private void checkBoxCoreMetricDstAddressOverride_Checked(object sender, RoutedEventArgs e)

		private void checkBoxCoreMetricDstAddressOverride_Unchecked(object sender, RoutedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricDstAddressOverride, textBoxCoreMetricDstAddressOverride, textBlockCoreMetricDstAddressFieldType, ValidateWiresharkFieldType.ADDRESS);
		} // private void checkBoxCoreMetricDstAddressOverride_Unchecked(object sender, RoutedEventArgs e)

		private void textBoxCoreMetricDstAddressOverride_TextChanged(object sender, TextChangedEventArgs e)
		{
			CheckWiresharkFieldCoreMetric(checkBoxCoreMetricDstAddressOverride, textBoxCoreMetricDstAddressOverride, textBlockCoreMetricDstAddressFieldType, ValidateWiresharkFieldType.ADDRESS);
		} // private void textBoxCoreMetricDstAddressOverride_TextChanged(object sender, TextChangedEventArgs e)

		// protocol metric add button clicked
		private void buttonProtocolMetricAdd_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolMetricAdd_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolMetricAdd_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_analysis_metrics_add_active)
				imageProtocolMetricItemAdd.Source = new BitmapImage(new Uri("Images/Green%20Plus%2016%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolMetricAdd_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolMetricAdd_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_analysis_metrics_add_active)
				imageProtocolMetricItemAdd.Source = new BitmapImage(new Uri("Images/Green%20Plus%2016%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolMetricAdd_MouseLeave(object sender, MouseEventArgs e)

		// protocol metric copy button clicked
		private void buttonProtocolMetricCopy_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolMetricCopy_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolMetricCopy_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_analysis_metrics_copy_active)
				imageProtocolMetricItemCopy.Source = new BitmapImage(new Uri("Images/Copy%2016%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolMetricCopy_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolMetricCopy_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_analysis_metrics_copy_active)
				imageProtocolMetricItemCopy.Source = new BitmapImage(new Uri("Images/Copy%2016%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolMetricCopy_MouseLeave(object sender, MouseEventArgs e)

		// protocol metric delete button clicked
		private void buttonProtocolMetricDelete_Click(object sender, RoutedEventArgs e)
		{
		} // private void buttonProtocolMetricDelete_Click(object sender, RoutedEventArgs e)

		private void buttonProtocolMetricDelete_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_button_protocol_analysis_metrics_delete_active)
				imageProtocolMetricItemDelete.Source = new BitmapImage(new Uri("Images/Red%20Delete%2016%20h%20p.png", UriKind.Relative));
		} // private void buttonProtocolMetricDelete_MouseEnter(object sender, MouseEventArgs e)

		private void buttonProtocolMetricDelete_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_button_protocol_analysis_metrics_delete_active)
				imageProtocolMetricItemDelete.Source = new BitmapImage(new Uri("Images/Red%20Delete%2016%20n%20p.png", UriKind.Relative));
		} // private void buttonProtocolMetricDelete_MouseLeave(object sender, MouseEventArgs e)

		// protocol list selection changed
		private void listBoxProtocols_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		} // private void listBoxProtocols_SelectionChanged(object sender, SelectionChangedEventArgs e)

		// protocol metric list selection changed
		private void listBoxProtocolAnalysisMetrics_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		} // private void listBoxProtocolAnalysisMetrics_SelectionChanged(object sender, SelectionChangedEventArgs e)

		// protocol metric abbreviation text changed
		private void textBoxProtocolAnalysisMetricAbbreviation_TextChanged(object sender, TextChangedEventArgs e)
		{
			CheckWiresharkProtocolMetric(textBoxProtocolMetricAbbreviation, textBlockProtocolMetricName, textBlockProtocolMetricDescription, textBlockProtocolMetricType);
		} // private void textBoxProtocolAnalysisMetricAbbreviation_TextChanged(object sender, TextChangedEventArgs e)
		#endregion EventHandlers
	}
}
