/*
 * Builds and keeps in step a set of grid radio buttons, one per name of an enum-typed public
 * property on a source object, so that clicking a button writes that enum value to the property.
 * Bind creates the buttons, named "Display." plus the enum name and captioned from the resource
 * service. The click handler sets the property and unchecks the other buttons in the collection.
 * ReBind points the existing buttons at a new source object and rechecks them from its current
 * value, so Bind must run first.
 */
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.Windows.Forms;
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

public class PushDataInfoEnumBinder : IEnumBinder
{
    private object _sourceObj;
    private string _propertyName;
    private GridCellControlCollection _childCtrls;
    private IResourceService resService;
    
    public PushDataInfoEnumBinder(object source, string propertyName)
    {
        this._sourceObj = source;
        this._propertyName = propertyName;
        this._childCtrls = new GridCellControlCollection();
        resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
    }

    public GridCellControlCollection Bind()
    {
        // An empty collection comes back when the source or property name is missing, or when no
        // public instance property has that name; a property that is not an enum makes
        // Enum.GetNames throw.
        if (this._sourceObj != null && this._propertyName != null &&
            this._propertyName != string.Empty)
        {
            Type sourceType = this._sourceObj.GetType();
            PropertyInfo[] propertyInfos = sourceType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo pi in propertyInfos)
            {
                if (pi.Name == this._propertyName)
                {
                    string[] enumList = Enum.GetNames(pi.PropertyType);
                    // Starting at index 1 skips the first enum name: for names A, B and C, only
                    // Display.B and Display.C are made, and an enum with one name gets no buttons.
                    for (int loop = 1; loop < enumList.Length; loop++)
                    {
                        string device = enumList[loop];
                        GridRadioButton grBtn = new GridRadioButton();
                        grBtn.Name ="Display."+device;
                        grBtn.Text = resService.GetString("Display." + device);
                        grBtn.SourceObject = this._sourceObj;
                        grBtn.EnumPropertyInfo = pi;
                        // Compared by name, so only the button matching the property's current
                        // value starts checked.
                        grBtn.Checked = Enum.GetName(pi.PropertyType, pi.GetValue(this._sourceObj, null)) == device;
                        grBtn.Click += new EventHandler(OnGridRdBtnCheckedChanged);
                        this._childCtrls.Add(grBtn);
                    }
                    // Index 0 is the button for the second enum name. For names A, B and C with
                    // the value A, Display.B is checked, with the click handler detached around
                    // the assignment.
                    GridRadioButton defaultGridBtn = this._childCtrls[0] as GridRadioButton;
                    string defaultrdCntrl = enumList[0];
                    if (Enum.GetName(pi.PropertyType, pi.GetValue(this._sourceObj, null)) == defaultrdCntrl)
                    {
                        defaultGridBtn.Click -= new EventHandler(OnGridRdBtnCheckedChanged);
                        defaultGridBtn.Checked = Enum.GetName(pi.PropertyType, pi.GetValue(this._sourceObj, null)) == defaultrdCntrl;
                        defaultGridBtn.Click += new EventHandler(OnGridRdBtnCheckedChanged);
                    }
                }
            }
        }

        return this._childCtrls;
    }

    /// <summary>
    /// Uses the clicked button's "Display." name to find its enum value, checks the button and
    /// writes that value to its source object.
    /// </summary>
    private void OnGridRdBtnCheckedChanged(object sender, EventArgs e)
    {
        // cast the object sender back to a RadioButton object
        GridRadioButton rb = (GridRadioButton)sender;
        string[] enumList = Enum.GetNames(rb.EnumPropertyInfo.PropertyType);

        foreach (string device in enumList)
        {
            if ("Display."+device == ((RadioButton)rb).Name)
            {
                MemberInfo[] pmis;
                object ev;
                pmis = rb.EnumPropertyInfo.PropertyType.GetMember(device);
                ev = Enum.Parse(rb.EnumPropertyInfo.PropertyType, device);

                if (pmis.Length > 0)
                {
                    rb.Checked = true;
                    // Set the selected radio button enum value to the source object property
                    rb.EnumPropertyInfo.SetValue(rb.SourceObject, ev, null);
                }
            }
        }

        // The Child controls are used to find the radio buttons used next to each other in the grid
        foreach (GridRadioButton rd in this._childCtrls)
        {
            if (((System.Windows.Forms.RadioButton)rd).Name != ((System.Windows.Forms.RadioButton)rb).Name)
            {
                ((System.Windows.Forms.RadioButton)rd).Checked = false;
            }
        }
    }

    /// <summary>
    /// The new source is stored even when null, but buttons are only updated when the source and
    /// property name are both set.
    /// </summary>
    public void ReBind(object newSourceObj)
    {
        this._sourceObj = newSourceObj;

        if (this._sourceObj != null && this._propertyName != null &&
            this._propertyName != string.Empty)
        {
            Type sourceType = this._sourceObj.GetType();
            PropertyInfo[] propertyInfos = sourceType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo pi in propertyInfos)
            {
                if (pi.Name == this._propertyName)
                {
                    string[] enumList = Enum.GetNames(pi.PropertyType);
                    try
                    {
                        foreach (string device in enumList)
                        {
                            // The first enum name has no button from Bind, so its lookup gives
                            // null and is skipped.
                            GridRadioButton grBtn = this._childCtrls["Display." + device] as GridRadioButton;
                            if (grBtn != null)
                            {
                                object ev = Enum.Parse(grBtn.EnumPropertyInfo.PropertyType, device);
                                grBtn.SourceObject = this._sourceObj;
                                grBtn.EnumPropertyInfo = pi;
                                grBtn.Checked = Enum.GetName(pi.PropertyType,
                                        pi.GetValue(this._sourceObj, null)) == device;
                                // A checked button writes back the value the property already
                                // holds.
                                if (grBtn.Checked)
                                {
                                    grBtn.EnumPropertyInfo.SetValue(grBtn.SourceObject, ev, null);
                                }
                            }
                        }

                        // Same first-name handling as in Bind: the button at index 0 is checked
                        // when the property holds the first enum name.
                        GridRadioButton defaultGridBtn = this._childCtrls[0] as GridRadioButton;
                        string defaultrdCntrl = enumList[0];
                        if (Enum.GetName(pi.PropertyType, pi.GetValue(this._sourceObj, null)) == defaultrdCntrl)
                        {
                            defaultGridBtn.Click -= new EventHandler(OnGridRdBtnCheckedChanged);
                            defaultGridBtn.Checked = Enum.GetName(pi.PropertyType, pi.GetValue(this._sourceObj, null)) == defaultrdCntrl;
                            defaultGridBtn.Click += new EventHandler(OnGridRdBtnCheckedChanged);
                        }
                    }
                    catch(Exception exc)
                    {
                        // A failure while updating is only written to the console, and buttons
                        // updated before it keep their new state.
                        Console.WriteLine(exc.Message);
                    }
                }
            }
        }
    }
}
