/*
 * Finds the first difference between two objects by reflection and returns an empty string when
 * they match. Compare handles nulls and hands non-null pairs to CompareObjects. CompareObjects
 * compares arrays element by element, calls Equals on other sealed non-generic types or walks the
 * readable public properties, calling Compare again on each pair of values, so nested objects are compared recursively and the first
 * difference ends the walk.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Platform.Core
{
    public class ObjectComparison
    {
        private static string CompareObjects(Object initialObj, Object currentObj)
        {
            string rValue = String.Empty;
            Type iType = initialObj.GetType();
            Type cType = currentObj.GetType();

            PropertyInfo[] fpiarr = iType.GetProperties();
            PropertyInfo[] lpiarr = cType.GetProperties();

     
            // Arrays are compared element by element.
            if (initialObj is Array && currentObj is Array)
            {
                Array fa = (Array)initialObj;
                Array la = (Array)currentObj;
                if (fa.Length != la.Length)
                    return "initialObj length :{" + fa.Length + "}, currentObj length : { " + la.Length + "}";
                System.Collections.IEnumerator le = la.GetEnumerator();
                foreach (Object f in fa)
                {
                    le.MoveNext();
                    rValue = Compare(f, le.Current);
                    if (rValue.Length > 0)
                        return rValue;
                }
            }
            // Sealed non-generic types, which include string and every struct such as int or
            // DateTime, are compared whole with Equals rather than property by property.
            else if (iType.IsSealed && !iType.IsGenericType)
            {
                if (!initialObj.Equals(currentObj))
                {
                    rValue = "initialObj value :{" + initialObj + "}, currentObj value : { " + currentObj + "}";
                }
            }
            else
            {
                // Properties of the two objects are paired by position in the arrays reflection
                // returns, so the pairing holds when both objects have the same type.
                for (int i = 0; i < fpiarr.Length; i++)
                {
                    if (fpiarr[i].GetGetMethod() == null)
                        continue;
                    if (fpiarr[i].GetGetMethod().GetParameters().Length > 0)
                    {
                        // An indexer is walked only if it is not among the first two properties
                        // and the type name lacks "Dictionary". It is read with int indexes from 0
                        // to Count-1, taking Count from the first property named Count, or 0 if
                        // there is none.
                        if (i > 1 && iType.Name.IndexOf("Dictionary") == -1)
                        {
                            int iarrLen = 0;

                            for (int j = 0; j < fpiarr.Length; j++)
                            {
                                if (fpiarr[j].Name == "Count")
                                {
                                    iarrLen = (int)fpiarr[j].GetValue(initialObj, null);
                                    break;
                                }
                            }
                            try
                            {
                                for (int j = 0; j < iarrLen; j++)
                                {
                                    Object f = fpiarr[i].GetValue(initialObj, new object[] { j });
                                    Object l = lpiarr[i].GetValue(currentObj, new object[] { j });
                                    rValue = Compare(f, l);

                                    // The returned text is the nested difference followed by the
                                    // property's type and name.
                                    if (rValue.Length > 0)
                                        return rValue + " " + fpiarr[i];

                                }
                            }
                            catch (Exception e) 
                            { 
                                string s = e.Message;
                            }
                        }
                    }
                    else
                    {
                        Object f = fpiarr[i].GetValue(initialObj,null);
                        Object l = lpiarr[i].GetValue(currentObj,null);
                        rValue = Compare(f, l);

                        if (rValue.Length > 0)
                            return rValue + " " + fpiarr[i];
                    }
                }
            }

            return rValue;
        }

        public static string Compare(object initialObj,object currentObj)
        {
            string strCompare = "";
            // Two nulls count as equal and give an empty string.
            if (initialObj == null && currentObj != null)
                strCompare = "initialObj is Null Object";
            else if (initialObj != null && currentObj == null)
                strCompare = "currentObj is Null Object";
            else if (initialObj != null)
                strCompare = CompareObjects(initialObj, currentObj);

            return strCompare;
        }
    }
}
