/*
 * Reflection helpers that read, write and probe public members of any object by name. Dotted names
 * walk through property values. Failed lookups mostly return false, DBNull.Value or default(T)
 * instead of throwing. The configuration singleton relies on HasProperty and SetPropValue to copy
 * stored values onto its properties.
 */
using System;
using System.Reflection;

namespace Ixtedex.Mobile.App.Model.Utils
{
    public static class IxtedexObjectExtension
    {
        public static bool HasMethod(this object objectToCheck, string methodName)
        {
            var type = objectToCheck.GetType();
            // Only public methods are found, because GetMethod is called without binding flags.
            return type.GetMethod(methodName) != null;
        }

        public static bool HasProperty(this object objectToCheck, string propertyName)
        {
            if (objectToCheck == null)
                return false;

            if (propertyName.Contains("."))
            {
                string[] propertiesValue = propertyName.Split(new char[] { '.' });
                // Only the first two segments are used, so "A.B.C" checks B on the value of A. A
                // null or missing A becomes DBNull.Value, which has no such property, so the
                // result is false.
                return HasProperty(GetPropValue(objectToCheck, propertiesValue[0]), propertiesValue[1]);
            }
            else
            {
                var type = objectToCheck.GetType();
                return type.GetProperty(propertyName) != null;
            }
        }

        public static object GetPropValue(this object obj, String name)
        {
            // Each segment's value becomes the object the next segment is read from, so
            // "Store.Name" reads Name from the Store property's value.
            foreach (String part in name.Split('.'))
            {
                if (obj == null)
                {
                    return DBNull.Value;
                }
                Type type = obj.GetType();
                PropertyInfo info = type.GetProperty(part);
                if (info == null)
                {
                    return DBNull.Value;
                }

                obj = info.GetValue(obj, null);
                if (obj == null)
                    obj = DBNull.Value;
            }
            return obj;
        }

        public static void SetPropValue<T>(this object obj, string name, T value)
        {
            foreach (String part in name.Split('.'))
            {
                if (obj == null)
                {
                    return;
                }
                Type type = obj.GetType();
                PropertyInfo info = type.GetProperty(part);
                if (info == null)
                {
                    // A name that is not a property is skipped silently, so callers can pass
                    // unknown names.
                    return;
                }

                info.SetValue(obj, value, null);
            }
            return;
        }

        public static T GetPropValue<T>(this object obj, string name)
        {
            object retval = GetPropValue(obj, name);
            if (retval == null) { return default(T); }

            try
            {
                // A failed cast, including DBNull.Value for a missing property, is caught and
                // gives default(T), for example 0 for int.
                return (T)retval;
            }
            catch { }
            return default(T);
        }

        public static T GetMethodValue<T>(this object obj, string methodName, object[] methodParametersArray)
        {
            if (obj == null)
                return default(T);

            Type type = obj.GetType();
            MethodInfo info = type.GetMethod(methodName);
            if (info == null)
                return default(T);

            object retval;
            var methodParameters = info.GetParameters();
            if (methodParameters.Length == 0)
            {
                // With no declared parameters, any supplied arguments are ignored.
                retval = info.Invoke(obj, null); 
            }
            else
            {
                var methodParametersWithValue = new object[methodParameters.Length];
                bool validParameterType = true;
                for (int i = 0; i < methodParameters.Length; i++)
                {
                    if (methodParametersArray != null && i < methodParametersArray.Length)
                    {
                        var parameterTypeOfTheMethod = methodParameters[i].ParameterType;
                        var parameterTypeGiven = methodParametersArray[i].GetType();
                        // An argument is accepted when its runtime type and the declared type are
                        // assignable in either direction. A method taking (int, string) called
                        // with only [5] has no second argument, so default(T) is returned without
                        // invoking it.
                        if (parameterTypeOfTheMethod.IsAssignableFrom(parameterTypeGiven) || parameterTypeGiven.IsAssignableFrom(parameterTypeOfTheMethod))
                        {
                            methodParametersWithValue[i] = methodParametersArray[i];
                        } else
                        {
                            validParameterType = false;
                            break;
                        }
                    }
                    else
                    {
                        validParameterType = false;
                        break;
                    }
                }

                if (validParameterType)
                    retval = info.Invoke(obj, methodParametersWithValue);
                else
                    return default(T);
            }
            // This cast is not guarded, so unlike GetPropValue<T>, a result that cannot be cast to
            // T throws.
            return (T)retval;
        }
    }
}
