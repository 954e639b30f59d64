/*
 * Writes a readable text dump of an object graph to a TextWriter, by default to Console.Out with
 * depth 0. The static Write overloads build a private instance holding the writer, the depth
 * limit, the current nesting level and a column counter, then hand the root to WriteObject.
 * WriteObject chooses one of three layouts: scalars on their own line, collections item by item,
 * and other objects as one line of Name=value pairs followed by recursion into reference-typed
 * members while level is below depth. Indentation is written straight to the writer, while all
 * other text goes through Write so the column count stays in step.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

public class ObjectDumper
{
    /// <summary>
    /// Column count since the last line break; only Write adds to it, so indentation is not counted
    /// and tab stops are measured from the prefix onwards.
    /// </summary>
    private int pos;
    /// <summary>
    /// Current nesting level, which sets the indentation; every recursion raises it by one and
    /// lowers it again afterwards.
    /// </summary>
    private int level;
    /// <summary>
    /// Highest level that may still be expanded: with depth 0, the root's members of reference type
    /// appear only as ... or { }.
    /// </summary>
    private int depth;
    private TextWriter writer;

    private ObjectDumper(int depth)
    {
        this.level = 0;
        this.depth = depth;
    }

    public static void Write(object element) {
        ObjectDumper.Write(element, 0);
    }

    public static void Write(object element, int depth) {
        ObjectDumper.Write(element, depth, Console.Out);
    }

    public static void Write(object element, int depth, TextWriter log) {
        var objectDumper = new ObjectDumper(depth) { writer = log };

        // The root gets a null prefix, which Write skips, so its first line starts with no label.
        objectDumper.WriteObject(null, element);
    }

    private void Write(string s) {
        if (s != null) {
            this.writer.Write(s);
            this.pos += s.Length;
        }
    }

    private void WriteIndent() {
        for (int index = 0; index < this.level; ++index)
            this.writer.Write("  ");
    }

    private void WriteLine() {
        this.writer.WriteLine();
        this.pos = 0;
    }

    private void WriteTab() {
        // Example: after writing Id=42, pos is 5; the two spaces make 7, and one more space
        // reaches the tab stop at 8.
        this.Write("  ");
        while (this.pos % 8 != 0)
            this.Write(" ");
    }

    private void WriteObject(string prefix, object element) {
        // Null, structs (DateTime and enums included) and strings are printed whole through
        // WriteValue and never broken into members.
        if (element == null || element is ValueType || element is string) {
            this.WriteIndent();
            this.Write(prefix);
            this.WriteValue(element);
            this.WriteLine();
        } else {
            IEnumerable enumerableElement = element as IEnumerable;
            if (enumerableElement != null) {
                foreach (object item in enumerableElement) {
                    // Strings are enumerable too, so they are excluded here and fall to the scalar
                    // case instead of getting a ... marker.
                    if (item is IEnumerable && !(item is string)) {
                        this.WriteIndent();
                        this.Write(prefix);
                        this.Write("...");
                        this.WriteLine();
                        // A nested collection is marked with ... and expanded one level deeper
                        // only while level is below depth; other items are dumped at the current
                        // level with the same prefix.
                        if (level < depth) {
                            ++this.level;
                            this.WriteObject(prefix, item);
                            --this.level;
                        }
                    } else  {
                        this.WriteObject(prefix, item);
                    }
                }
            } else {
                // Only public instance fields and properties without index parameters are used;
                // the methods, events and indexers that GetMembers also returns are filtered out
                // below.
                MemberInfo[] members = element.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance);
                this.WriteIndent();
                this.Write(prefix);
                bool flag = false;
                foreach (MemberInfo o in members) {
                    FieldInfo fieldInfo = o as FieldInfo;
                    PropertyInfo propertyInfo = o as PropertyInfo;
                    if (fieldInfo != null || (propertyInfo != null && propertyInfo.GetIndexParameters().Length == 0)) {
                        // The flag records that a pair was already written, so the tab separator
                        // goes between pairs and never before the first.
                        if (flag)
                            this.WriteTab();
                        else
                            flag = true;
                        this.Write(o.Name);
                        this.Write("=");
                        // The declared member type, not the runtime value, picks the layout: value
                        // types and strings print their value, collections print ..., and other
                        // references print { }.
                        Type type = fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType;
                        if (type.IsValueType || type == typeof (string)) {
                            this.WriteValue(fieldInfo != null ? fieldInfo.GetValue(element) : propertyInfo.GetValue(element, null));
                        } else if (typeof (IEnumerable).IsAssignableFrom(type)) {
                            this.Write("...");
                        } else {
                            this.Write("{ }");
                        }
                    }
                }
                // When no member qualified, no line break follows, and the indent and prefix stay
                // on the current line.
                if (flag)
                    this.WriteLine();

                // Second pass: each member of reference type other than string is read again and,
                // when not null, dumped one level deeper under a "Name: " prefix.
                if (level >= depth)
                    return;

                foreach (MemberInfo o in members) {
                    FieldInfo fieldInfo = o as FieldInfo;
                    PropertyInfo propertyInfo = o as PropertyInfo;
                    if (fieldInfo != null || (propertyInfo != null && propertyInfo.GetIndexParameters().Length == 0)) {
                        Type type = fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType;
                        if (!type.IsValueType && type != typeof (string)) {
                            object obj = fieldInfo != null ? fieldInfo.GetValue(element) : propertyInfo.GetValue(element, null);
                            if (obj != null) {
                                ++this.level;
                                this.WriteObject(o.Name + ": ", obj);
                                --this.level;
                            }
                        }
                    }
                }

            }
        }
    }

    private void WriteValue(object o) {

        if (o == null) {
            this.Write("null");
        } else if (o is DateTime) {
            // Dates are cut down to the current culture's short date form, so the time part is
            // dropped.
            this.Write(((DateTime)o).ToShortDateString());
        } else if (o is ValueType || o is string) {
            this.Write(o.ToString());
        } else if (o is IEnumerable) {
            this.Write("...");
        } else {
            this.Write("{ }");
        }
    }
}
