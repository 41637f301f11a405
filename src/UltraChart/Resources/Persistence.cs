using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;


namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// Container class for maintaining a view state for a component for design-time purposes. 
    /// </summary>
    [ComVisible(true)]
    public class DVS
    {
        /// <summary>
        /// Keys are property paths (dotted for nested properties), and values are the snapshotted
        /// values. A setter that replaces the table also replaces the set of tracked keys.
        /// </summary>
        public Hashtable SnapshotState
        {
            get
            {
                return _SnapshotState;
            }
            set
            {
                _SnapshotState = value;
            }
        }

        private Hashtable _SnapshotState = new Hashtable();

        /// <summary>
        /// Creates an instance of a DVS
        /// </summary>
        public DVS()
        {
        }

        /// <summary>
        /// This returns null both for an unknown key and for a key whose snapshot value is null.
        /// </summary>
        public object GetDefault(string index)
        {
            return SnapshotState[index];
        }

        /// <summary>
        /// Determines the delta between the original property values at the time of statement
        /// and the current property values.
        /// </summary>
        /// <param name="component">A component that will be serialized into a distributed view state</param>
        public Hashtable GetChangesSinceLastSnapshot(object component)
        {
            // Only tracked keys whose value differs are placed in the result; unchanged keys are
            // left out, so an empty table means nothing changed.
            Hashtable differences = new Hashtable();


            // look a the current values and classify the difference between what we tracked
            // vs current state.  As each Key (Property) will invoke getters/setters we need to enumerate
            // over the keys and compare the values.
            foreach (string KeyName in SnapshotState.Keys)
            {
                // determine whether this is a collection or simple type and process accordingly
                object currentValue = DigAndGetProperty(KeyName, component);
                object savedValue = SnapshotState[KeyName];


                // verify that this KeyName has an associated value
                // in the case where our snapshot is null and the component value is null
                // then no change in state
                if ((savedValue != null) && (currentValue != null))
                {
                    if (currentValue is IList)
                    {
                        // The live list is copied so adjusting it below never alters the
                        // component's own collection.
                        ArrayList _C = new ArrayList(((ICollection)currentValue));
                        ArrayList deltaCollection = GetCollectionDelta(_C, savedValue);

                        foreach (VSDelta delta in deltaCollection)
                        {
                            // adjust the savedValue list to reflect all removed or added elements
                            // we can easily add the entire collection, but adjusting for differences
                            // can reduce the string some

                            Delta _D = delta.Diff;
                            switch (_D)
                            {
                                case Delta.Equal:
                                    break;
                                case Delta.Add:
                                    _C.Add(delta.Operand);
                                    break;
                                case Delta.Remove:
                                    _C.Remove(delta.Operand);
                                    break;
                            }
                        }
                        // An adjusted collection that ends up empty is not reported as a
                        // difference.
                        if (_C.Count > 0)
                            differences.Add(KeyName, _C);
                    }
                    else
                    {
                        if (GetSimpleDelta(currentValue, savedValue) == false)
                        {
                            differences.Add(KeyName, currentValue);
                        }
                    }
                }
                else
                {
                    // This covers the case where either value is null; a null current value
                    // against a non-null snapshot is reported as a change.
                    if (GetSimpleDelta(currentValue, savedValue) == false)
                    {
                        differences.Add(KeyName, currentValue);
                    }
                }
            }
            return differences;

        }

        /// <summary>
        /// Takes a snap shot of the current properties contained in SnapshotState
        /// </summary>
        /// <param name="component">An instance of a component to preserve the state of</param>
        public void TakeSnapshotOfState(object component)
        {
            // The keys are copied first, because assigning into the Hashtable while enumerating
            // its Keys would invalidate the enumerator.
            ArrayList keys = new ArrayList(SnapshotState.Keys);
            foreach (string KeyName in keys)
            {
                object value = DigAndGetProperty(KeyName, component);

                ICollection _C = value as ICollection;
                // make a deep copy of collections
                if (_C != null)
                {
                    // Collections are copied into a new ArrayList, so later edits to the live
                    // collection do not change the snapshot.
                    SnapshotState[KeyName] = new ArrayList(_C);
                }
                else
                {
                    SnapshotState[KeyName] = value;
                }
            }
        }

        /// <summary>
        /// Loads a saved view state and applies the properties to the component specified
        /// </summary>
        /// <param name="component">A design-time initialized container control </param>
        /// <param name="savedState">A saved set of properties</param>
        public void LoadViewState(object component, object savedState)
        {
            // The saved state must be a Hashtable; any other type throws InvalidCastException
            // here.
            Hashtable saved = (Hashtable)savedState;

            // enumerate over each saved property key and apply the values to the
            // corresponding property/member of the control
            foreach (string KeyName in saved.Keys)
            {
                DigAndSetProperty(KeyName, component, saved[KeyName]);
            }
        }


        /// <overload>DigAndSetProperty</overload>
        /// <summary> static method for applying the property value (propertyValue) to the property
        /// with the specified KeyName search path.  KeyName may be a single unit property or 
        /// may contain the concatented heirarchical path to dig into properties 
        /// that are nested within the component</summary>
        /// <param name="KeyName">simple name or concatenated path to a property</param>
        /// <param name="component">component with a member variable equal to the KeyName path</param>
        /// <param name="propertyValue">property value to set</param>
        public static object DigAndSetProperty(string KeyName, object component, object propertyValue)
        {
            object select = null;

            if (KeyName != null && KeyName.Length > 0)
            {

                PropertyDescriptorCollection _PDC = null;
                PropertyDescriptor _PD = null;
                object destination = null;

                // A path such as "A.B.C" is walked one property at a time. Any step that names no
                // property makes the method return null without setting anything.
                string[] pathsteps = KeyName.Split(new Char[] { '.' });
                if (pathsteps.Length > 0)
                {
                    _PDC = TypeDescriptor.GetProperties(component);
                    _PD = _PDC[pathsteps[0]];

                    // guard for invalid properties
                    if (_PD == null)
                    {
                        return null;
                    }
                    // destination trails one step behind select, so it ends as the object that
                    // owns the final property, which is the one that gets set.
                    destination = component;
                    select = _PD.GetValue(component);

                    for (int i = 1; i < pathsteps.Length; i++)
                    {
                        destination = select;
                        _PDC = TypeDescriptor.GetProperties(select);
                        _PD = _PDC[pathsteps[i]];
                        if (_PD == null)
                        {
                            return null;
                        }

                        select = _PD.GetValue(select);
                    }
                }

                if (_PD != null && destination != null)
                {
                    // ArrayList values are merged into the existing list rather than assigned.
                    // Items already present are skipped, so applying the same state twice adds no
                    // duplicates.
                    if (propertyValue is ArrayList)
                    {
                        foreach (object _O in (IList)propertyValue)
                        {
                            IList idle = (IList)_PD.GetValue(destination);
                            if (!idle.Contains(_O))
                            {
                                idle.Add(_O);
                            }
                        }
                    }
                    else
                    {
                        _PD.SetValue(destination, propertyValue);
                    }
                }
            }
            // This returns the value of the final property as read before the set, or null for an
            // empty or unresolved path.
            return select;
        }

        /// <overload>DigAndGetProperty</overload>
        /// <summary> static method for retrieving the property value with the
        /// the specified KeyName search path.  KeyName may be a single unit property or 
        /// may contain the concatented heirarchical path to dig into properties 
        /// that are nested within the component</summary>
        /// <param name="KeyName">simple name or concatenated path to a property</param>
        /// <param name="component">component with a member variable equal to the KeyName path</param>
        /// <returns>property value corresponding to the KeyName path</returns>
        public static object DigAndGetProperty(string KeyName, object component)
        {
            object target = null;

            if (KeyName != null && KeyName.Length > 0)
            {

                PropertyDescriptorCollection _PDC = null;
                PropertyDescriptor _PD = null;
                string[] pathsteps = KeyName.Split(new Char[] { '.' });
                if (pathsteps.Length > 0)
                {
                    // Any exception thrown while walking the path is swallowed, and whatever was
                    // read so far is returned.
                    try
                    {
                        _PDC = TypeDescriptor.GetProperties(component);
                        _PD = _PDC[pathsteps[0]];
                        if (_PD == null)
                        {
                            return null;
                        }
                        target = _PD.GetValue(component);

                        for (int i = 1; i < pathsteps.Length; i++)
                        {
                            _PDC = TypeDescriptor.GetProperties(target);
                            _PD = _PDC[pathsteps[i]];
                            if (_PD == null)
                            {
                                return null;
                            }

                            target = _PD.GetValue(target);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return target;
        }


        /// <summary>
        /// Determine if the componentState equals the snapshotState
        /// </summary>
        /// <param name="componentState">current component property value</param>
        /// <param name="SnapshotState">saved property state</param>
        protected virtual bool GetSimpleDelta(object componentState, object SnapshotState)
        {
            // Null equals only null. Otherwise the current value's Equals decides, so the
            // comparison follows that type's own equality.
            bool rc = false;

            if (componentState == null)
            {
                rc = SnapshotState == null;
            }
            else
            {
                rc = componentState.Equals(SnapshotState);
            }

            return rc;
        }

        /// <summary>
        /// Derives an ArrayList of VSDelta objects encapsulating a bi-directional heirarchical difference between two collections
        /// </summary>
        /// <param name="compState">ArrayList of component collection</param>
        /// <param name="shotState">ArrayList of snapshot collection</param>
        protected virtual ArrayList GetCollectionDelta(object compState, object shotState)
        {
            ArrayList changes = new ArrayList();


            IList currentStatePropertyValues = (IList)compState;
            IList priorStatePropertyValues = (IList)shotState;


            if (SnapshotState != null)
            {
                // check for removed members
                foreach (object currentElement in currentStatePropertyValues)
                {
                    if (priorStatePropertyValues.Contains(currentElement))
                    {
                        changes.Add(new VSDelta(Delta.Remove, currentElement));
                    }
                }

                // check for added members
                foreach (object storedElement in priorStatePropertyValues)
                {
                    if (!currentStatePropertyValues.Contains(storedElement))
                    {
                        changes.Add(new VSDelta(Delta.Add, storedElement));
                    }
                }
            }
            return changes;
        }

        /// <summary>
        /// Creates a set of string names for components for accessing the public properties/members of the current component.
        /// </summary>
        /// <param name="type">An instance of a <see cref="Type">Type</see> object used internally to access component information.</param>
        /// <returns>An ArrayList of string names corresponding to public properties/members of the component.</returns>
        public static ArrayList GetProplist(Type type)
        {
            // Every path produced here starts with "UltraChart.".
            if (type == null)
                throw new ArgumentNullException("type");

            ArrayList proplist = new ArrayList();

            //Get the properties and invoke the recursive method
            PropertyInfo[] propertyInfo = type.GetProperties();

            for (int i = 0; i < propertyInfo.Length; i++)
            {
                recurse(proplist, propertyInfo[i], "UltraChart", 0);
            }

            return proplist;
        }


        /// <summary>
        /// Recursively traverses the properties of a component looking for UltraChart properties (i.e. Appearance)
        /// </summary>
        /// <param name="list">An ArrayList populated with the fully qualified names of the Properties</param>
        /// <param name="propInfo">An instance of a <see cref="PropertyInfo">PropertyInfo</see> class representing the member being traversed</param>
        /// <param name="qualifier">A string which is incrementally built up as the list is traversed from a root leading up to the last propagated member</param>
        /// <param name="level">An integer value representing the heierarchal depth this method has traversed</param>
        /// <remarks>
        /// <p class="body">
        /// This method is a call back mechanism for other static methods that in this class used to recursively traverse the nested properties of a container or component such as any of the chart (BarChart, PieChart, etc.) controls.
        /// </p>
        /// </remarks>
        public static void recurse(ArrayList list, PropertyInfo propInfo, string qualifier, int level)
        {
            if (propInfo == null)
                throw new ArgumentNullException("propInfo");

            // Appearance tags
            if (propInfo.PropertyType.Name.IndexOf("Appearance") >= 0)
            {
                PropertyInfo[] pi1 = propInfo.PropertyType.GetProperties();
                for (int i = 0; i < pi1.Length; i++)
                {
                    recurse(list, pi1[i], qualifier + "." + propInfo.Name, level + 1);
                }
            }
            // not appearance
            else
            {
                if (propInfo.CanRead && propInfo.CanWrite)
                {
                    PropInfo _P = new PropInfo(qualifier + "." + propInfo.Name, propInfo);
                    list.Add(_P);
                }
            }
        }
    }



    /// <summary>
    /// <p class="body">Container class for keeping track of the differences between two objects</p>
    /// </summary>
    internal class VSDelta
    {
        /// <summary>
        /// The Delta kind says what happened to operand between the two collection states.
        /// </summary>
        private Delta diff;
        private object operand;

        internal Delta Diff
        {
            get
            {
                return diff;
            }
            set
            {
                diff = value;
            }
        }
        internal object Operand
        {
            get
            {
                return operand;
            }
            set
            {
                operand = value;
            }
        }

        internal VSDelta(Delta del, object operand)
        {
            this.diff = del;
            this.operand = operand;
        }
    }

    /// <summary>
    /// This pairs a dotted property path with the reflection info for the last property in that
    /// path.
    /// </summary>
    internal class PropInfo
    {
        private string _Path;
        private PropertyInfo _Info;

        public PropInfo(string path, PropertyInfo info)
        {
            _Path = path;
            _Info = info;
        }

        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }
        }

        public PropertyInfo Info
        {
            get
            {
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }
    }
}
