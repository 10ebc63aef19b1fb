/*
 * Turns one public enum property of a source object into a set of GridRadioButtons, one per enum
 * name, and keeps the property and the buttons in step. Bind builds the buttons with captions from
 * the resource service and checks the one matching the current value. A click writes that button's
 * enum value back to the property and unchecks the rest. ReBind points the existing buttons at a
 * new source object by looking them up by name, so Bind must run first.
 */
using System;
using System.Reflection;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;

public class EnumBinder
{
	private object _sourceObj;
	private string _propertyName;
	private GridCellControlCollection _childCtrls;
	private IResourceService resService;

	public EnumBinder(object source, string propertyName)
    {
		 _sourceObj = source;
		 _propertyName = propertyName;
		 _childCtrls = new GridCellControlCollection();
		 resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
        }

	public GridCellControlCollection Bind()
    {
		if (_sourceObj != null && _propertyName != null && _propertyName != string.Empty)
        {
			Type type = _sourceObj.GetType();	
			PropertyInfo[] propInfo = type.GetProperties((BindingFlags.Instance | BindingFlags.Public));
			foreach (PropertyInfo p in propInfo)
            {
                // The match is on the exact, case-sensitive name among public instance properties.
                // The property's type must be an enum, or Enum.GetNames throws.
                if (p.Name == _propertyName)
                {
                    p.PropertyType.GetMembers();
                    string[] enums = Enum.GetNames(p.PropertyType);
                    foreach (string name in enums)
                    {
                        GridRadioButton newRdBtn = new GridRadioButton();
                        // "Display." plus the enum name is both the resource key for the caption
                        // and the key by which the click handler and ReBind find the button.
                        newRdBtn.Name = "Display." + name;
                         newRdBtn.Text = resService.GetString("Display." + name);
                        newRdBtn.SourceObject = _sourceObj;
                        newRdBtn.EnumPropertyInfo = p;
                        // Enum.GetName returns null for a value that is not a single defined name;
                        // in that case no button is checked.
                        if((Enum.GetName(p.PropertyType, p.GetValue(_sourceObj, null)) == name))
                        newRdBtn.Checked = true;
                        else
                            newRdBtn.Checked = false;
                         newRdBtn.Click += new EventHandler(OnGridRdBtnCheckedChanged);
                        
						   // Each call to Bind adds to the same collection, so binding twice gives
						   // two buttons per name.
						   _childCtrls.Add(newRdBtn);
                    }
                }
            }
        }
		return _childCtrls;
    }
    private void OnGridRdBtnCheckedChanged(object sender, EventArgs e)
    {
        GridRadioButton gRdBtn = (GridRadioButton)sender;
        
        string[] enums = Enum.GetNames(gRdBtn.EnumPropertyInfo.PropertyType);
        foreach(string name in enums)
        {
            // The clicked button's enum value is found by comparing its name with each prefixed
            // enum name.
            if(("Display." + name) == gRdBtn.Name)
            {
                MemberInfo[] enumInfo = gRdBtn.EnumPropertyInfo.PropertyType.GetMember(name);
                object setValue = Enum.Parse(gRdBtn.EnumPropertyInfo.PropertyType, name);
                if(enumInfo.Length > 0)
                {
                    gRdBtn.Checked = true;
                    gRdBtn.EnumPropertyInfo.SetValue(gRdBtn.SourceObject, setValue, null);
                }
            }
        }
        // Unchecks every other button by name, so only the clicked one stays checked.
        foreach(GridRadioButton t in _childCtrls)
        {
            if(t.Name != gRdBtn.Name)
                t.Checked = false;
        }
    }
    public void ReBind(object newSourceObj)
    {
        _sourceObj = newSourceObj;
        if (_sourceObj != null && _propertyName != null && _propertyName != string.Empty)
        {
            Type type = _sourceObj.GetType();	
            PropertyInfo[] propInfo = type.GetProperties((BindingFlags.Instance | BindingFlags.Public));
            foreach (PropertyInfo p in propInfo)
            {
                if (p.Name == _propertyName)
                {
                    p.PropertyType.GetMembers();
                    string[] enums = Enum.GetNames(p.PropertyType);
                    try
                    {
                        foreach (string name in enums)
                        {
                            // A button missing from the collection comes back null here. The
                            // resulting exception is caught below, and names after it are left
                            // unbound.
                            GridRadioButton existRdBtn = (_childCtrls["Display." + name] as GridRadioButton);
                            object setValue = Enum.Parse(existRdBtn.EnumPropertyInfo.PropertyType, name); 
                            
                            existRdBtn.SourceObject = _sourceObj;
                            existRdBtn.EnumPropertyInfo = p;
                            if((Enum.GetName(p.PropertyType, p.GetValue(_sourceObj, null)) == name))
                                existRdBtn.Checked = true;
                            else
                                existRdBtn.Checked = false;
                            // For the checked button, this writes the property's current value
                            // back to the new source.
                            if(existRdBtn.Checked)
                            {
                                existRdBtn.EnumPropertyInfo.SetValue(existRdBtn.SourceObject,setValue, null);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures inside the loop are only written to the console.
                        Console.WriteLine(e.Message);
                    }
                }
            }
        }
    }
}
