/*
 * Builds MySQL statements as strings by appending to shared front and end fragments. A caller
 * creates an insert, select or update subclass for a table, feeds it values through the put or
 * condition methods, and getSql joins the pieces. Column names get the prefix passed to the
 * constructor. String and char values are escaped and quoted, numbers are written bare, and
 * doubles and floats use invariant culture so the decimal separator is a dot. The base put
 * overloads do nothing and the base getSql returns null, so only the subclasses produce
 * statements.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Valvobex.database.utils
{
    /// <summary>
    /// MySQL语句生成工具
    /// </summary>
    public class SqlBaseUtil
    {
        /// <summary>
        /// Prefix put before column names; the subclasses default it to empty.
        /// </summary>
        protected String _prev = "";
        /// <summary>
        /// The two growing parts of the statement; each subclass decides what they hold.
        /// </summary>
        protected String _front = "";
        protected String _end = "";

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="table">表名</param>
        /// <param name="prev">前缀</param>
        public SqlBaseUtil(String table, String prev)
        {
            // The table name is not stored here; each subclass writes it into its own fragment in
            // its constructor.
            _prev = prev;
        }

        /// <summary>
        /// 转义字符串值中的反斜杠和单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>可放入单引号内的值</returns>
        protected static String escape(String value)
        {
            // Doubles each backslash and single quote, so it's a\b becomes it''s a\\b and stays
            // inside its quotes; null passes through, and the callers' string concatenation then
            // writes it as an empty quoted string.
            if (value == null) return null;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 写入键值，可重载string类型
        /// </summary>
        /// <param name="name">键</param>
        /// <param name="value">值</param>
        public virtual void put(String name, String value)
        {
        }

        /// <summary>
        /// 写入键值，可重载char类型
        /// </summary>
        /// <param name="name">键</param>
        /// <param name="value">值</param>
        public virtual void put(String name, char value)
        {
        }

        /// <summary>
        /// 写入键值，可重载int类型
        /// </summary>
        /// <param name="name">键</param>
        /// <param name="value">值</param>
        public virtual void put(String name, int value)
        {
        }

        /// <summary>
        /// 写入键值，可重载long类型
        /// </summary>
        /// <param name="name">键</param>
        /// <param name="value">值</param>
        public virtual void put(String name, long value)
        {
        }

        /// <summary>
        /// 写入键值，可重载double类型
        /// </summary>
        /// <param name="name">键</param>
        /// <param name="value">值</param>
        public virtual void put(String name, double value)
        {
        }

        /// <summary>
        /// 写入键值，可重载float类型
        /// </summary>
        /// <param name="name">键</param>
        /// <param name="value">值</param>
        public virtual void put(String name, float value)
        {
        }

        /// <summary>
        /// 得到生成的sql句
        /// </summary>
        /// <returns>SQL语句</returns>
        public virtual String getSql()
        {
            // Any subclass that does not override this returns null.
            return null;
        }
    }


    /// <summary>
    /// INSERT语句工具
    /// </summary>
    public class SqlInsertUtil : SqlBaseUtil
    {
        /// <summary>
        /// _b turns true after the first put, so every later column and value is preceded by a
        /// comma.
        /// </summary>
        bool _b;
        public SqlInsertUtil(String table, String prev = "")
            : base(table, prev)
        {
            _b = false;
            // Columns collect in _front and values in _end in the same order; with prefix "t_",
            // put("name","a") then put("age",3) gives insert into `tbl`(`t_name`, `t_age`)
            // values('a', 3).
            _front = "insert into `" + table + "`(";
            _end = " values(";
        }

        public override void put(String name, String value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`";
            _end += (_b ? ", '" : "'") + escape(value) + "'";
            _b = true;
        }

        public override void put(String name, char value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`";
            _end += (_b ? ", '" : "'") + escape(value.ToString()) + "'";
            _b = true;
        }

        public override void put(String name, int value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`";
            _end += (_b ? ", " : "") + value.ToString();
            _b = true;
        }

        public override void put(String name, long value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`";
            _end += (_b ? ", " : "") + value.ToString();
            _b = true;
        }

        public override void put(String name, double value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`";
            // Invariant culture writes 1.5 as 1.5 where some system cultures would write 1,5,
            // which would split the value list.
            _end += (_b ? ", " : "") + value.ToString(CultureInfo.InvariantCulture);
            _b = true;
        }

        public override void put(String name, float value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`";
            _end += (_b ? ", " : "") + value.ToString(CultureInfo.InvariantCulture);
            _b = true;
        }

        public override String getSql()
        {
            // Closes both lists; with no put calls the result is insert into `t`() values().
            return _front + ")" + _end + ")";
        }
    }


    /// <summary>
    /// SELECT语句工具
    /// </summary>
    public class SqlSelectUtil : SqlBaseUtil
    {
        /// <summary>
        /// _condition holds the where text followed by any order and limit parts; _bLeft is true
        /// right after an opening bracket, so the next condition gets no and/or before it.
        /// </summary>
        private String _condition = "";
        bool _bLeft;

        public SqlSelectUtil(String table, String prev = "")
            : base(table, prev)
        {
            _front = "";
            // _front holds the comma-separated select list and _end the from clause.
            _end = " from " + table + " ";
        }

        /// <summary>
        /// 清除所有查询条件
        /// </summary>
        public void clearSelect() { _front = ""; }

        /// <summary>
        /// 清除表名条件
        /// </summary>
        public void clearCondition() { _condition = ""; }

        /// <summary>
        /// 查询，加入一个字段。
        /// 直接查询所有字段，可以使用select("*")
        /// </summary>
        /// <param name="name">要查询的字段</param>
        /// <param name="func">SQL函数接口：MAX, MIN, SUM, AVG, COUNT</param>
        public void select(String name, String func = "")
        {
            // * is used as given; other names get the prefix and, when func is set, are wrapped,
            // so select("id","MAX") with prefix "t_" adds MAX(t_id).
            if (name != "*")
            {
                name = _prev + name;
                if (func != "")
                {
                    //SQL函数接口：MAX, MIN, SUM, AVG, COUNT
                    name = func + "(" + name + ")";
                }
            }
            // Fields are separated by commas in call order.
            if (_front != "")
                _front += ",";
            _front += name;
        }

        /// <summary>
        /// 为代码中加入左括号
        /// </summary>
        public void setLeftBracket()
        {
            // A bracket after an existing condition is joined with and; for example,
            // setCondition("a",1), setLeftBracket(), setCondition("b",2),
            // setCondition("c",3,"=","or"), setRightBracket() gives a=1 and  ( b=2 or c=3 ) .
            if (_condition != "") _condition += " and ";
            _condition += " ( ";
            _bLeft = true;
        }

        /// <summary>
        /// 为代码加入右括号
        /// </summary>
        public void setRightBracket()
        {
            // Only appends; the caller must match each left bracket with one of these.
            _condition += " ) ";
        }

        /// <summary>
        /// 为SELECT语句设置条件
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="fuhao">匹配方式</param>
        /// <param name="union">语句组合</param>
        public void setCondition(String name, String value, 
            String fuhao = "=", String union = "and")
        {
            name = _prev + name;
            // String values are escaped and quoted, and fuhao is inserted as given, so a match
            // needs its own spaces: fuhao " like " with value "%a%" gives name like '%a%'.
            value = "'" + escape(value) + "'";

            // The union word goes between conditions, never before the first one or right after a
            // bracket.
            if (_condition != "" && !_bLeft)
                _condition += " " + union + " ";
            _bLeft = false;

            _condition += name + fuhao + value;
        }

        /// <summary>
        /// 为SELECT语句设置条件
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="fuhao">匹配方式</param>
        /// <param name="union">语句组合</param>
        public void setCondition(String name, int value, 
            String fuhao = "=", String union = "and")
        {
            name = _prev + name;
            if (_condition != "" && !_bLeft)
                _condition += " " + union + " ";
            _bLeft = false;

            // Numbers go in unquoted, for example id=5.
            _condition += name + fuhao + value.ToString();
        }

        /// <summary>
        /// 为SELECT语句设置条件
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="fuhao">匹配方式</param>
        /// <param name="union">语句组合</param>
        public void setCondition(String name, long value,
            String fuhao = "=", String union = "and")
        {
            name = _prev + name;
            if (_condition != "" && !_bLeft)
                _condition += " " + union + " ";
            _bLeft = false;

            _condition += name + fuhao + value.ToString();
        }

        /// <summary>
        /// 为SELECT语句设置条件
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="fuhao">匹配方式</param>
        /// <param name="union">语句组合</param>
        public void setCondition(String name, double value, 
            String fuhao = "=", String union = "and")
        {
            name = _prev + name;
            if (_condition != "" && !_bLeft)
                _condition += " " + union + " ";
            _bLeft = false;

            _condition += name + fuhao + value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 为SELECT语句设置条件
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="fuhao">匹配方式</param>
        /// <param name="union">语句组合</param>
        public void setCondition(String name, char value, String fuhao = "=", String union = "and")
        {
            name = _prev + name;
            if (_condition != "" && !_bLeft)
                _condition += " " + union + " ";
            _bLeft = false;

            _condition += name + fuhao + "'" + escape(value.ToString()) + "'";
        }

        /// <summary>
        /// 为SELECT语句设置条件
        /// </summary>
        /// <param name="b">第几条记录</param>
        public void setLimit(int b)
        {
            // Limits and sorts are appended to the same condition text, so call order decides
            // clause order: setOrderBy before setLimit gives ORDER BY ... limit ....
            _condition += " limit " + b.ToString();
        }
        public void setLimit(int b, int c)
        {
            // Two numbers give the offset,count form, so setLimit(20,10) adds limit 20,10.
            _condition += " limit " + b.ToString() + "," + c.ToString();
        }

        /// <summary>
        /// 为SELECT语句设置排序
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="desc">倒序（"desc"）还是正序（""）</param>
        public void setOrderBy(String key, String desc = "")
        {
            key = _prev + key;
            // desc is appended as given, such as "desc"; an empty value leaves a trailing space.
            _condition += " ORDER BY " + key + " " + desc;
        }

        /// <summary>
        /// 得到生成的SQL语句
        /// </summary>
        /// <returns>SQL句</returns>
        public override String getSql() 
        { 
            // A statement with only a sort or a limit takes no "where".
            bool filter = _condition != "" && !_condition.StartsWith(" ORDER BY ") && !_condition.StartsWith(" limit ");
            // Example: select("*") with setCondition("id",5) on table t gives select * from t
            // where id=5.
            return "select " + _front + _end + (filter ? " where " : "") + _condition;
        }
    }


    /// <summary>
    /// UPDATE语句工具
    /// </summary>
    public class SqlUpdateUtil : SqlBaseUtil
    {
        /// <summary>
        /// _b adds commas between set pairs; _bW makes the first condition start with where and
        /// each later one with and.
        /// </summary>
        bool _b;
        bool _bW = true;

        public SqlUpdateUtil(String table, String prev = "")
            : base(table, prev)
        {
            _b = false;
            _bW = true;
            _front = "update `" + table + "` set ";
        }

        public override void put(String name, String value)
        {
            name = _prev + name;
            // Each pair ends with a space, so put("a","x") then put("b",2) gives update `t` set
            // `a`='x' , `b`=2 .
            _front += (_b ? ", `" : "`") + name + "`='" + escape(value) + "' ";
            _b = true;
        }

        public override void put(String name, char value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`='" + escape(value.ToString()) + "' ";
            _b = true;
        }

        public override void put(String name, int value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`=" + value.ToString() + " ";
            _b = true;
        }

        public override void put(String name, long value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`=" + value.ToString() + " ";
            _b = true;
        }

        public override void put(String name, double value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`=" + value.ToString(CultureInfo.InvariantCulture) + " ";
            _b = true;
        }

        public override void put(String name, float value)
        {
            name = _prev + name;
            _front += (_b ? ", `" : "`") + name + "`=" + value.ToString(CultureInfo.InvariantCulture) + " ";
            _b = true;
        }

        public void setCondition(String key, String value)
        {
            key = _prev + key;
            // Every condition overload joins with and; this class has no or form.
            _end += (_bW ? " where `" : " and `") + key + "`='" + escape(value) + "' ";
            _bW = false;
        }
        
        public void setCondition(String key, int value)
        {
            key = _prev + key;
            _end += (_bW ? " where `" : " and `") + key + "`=" + value.ToString() + " ";
            _bW = false;
        }
        public void setCondition(String key, char value)
        {
            key = _prev + key;
            _end += (_bW ? " where `" : " and `") + key + "`='" + escape(value.ToString()) + "' ";
            _bW = false;
        }
        public void setCondition(String key, long value)
        {
            key = _prev + key;
            _end += (_bW ? " where `" : " and `") + key + "`=" + value.ToString() + " ";
            _bW = false;
        }
        public void setCondition(String key, double value)
        {
            key = _prev + key;
            _end += (_bW ? " where `" : " and `") + key + "`=" + value.ToString(CultureInfo.InvariantCulture) + " ";
            _bW = false;
        }

        public override String getSql()
        {
            // With no condition the statement has no where clause and applies to every row of the
            // table.
            return _front + _end;
        }

    }
}
