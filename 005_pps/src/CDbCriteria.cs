/*
 * Describes one filter on the product database as a table column, an optional list of accepted
 * values and the table relations needed to reach that table, and turns it into SQL fragments.
 * RequiredTables gives the distinct table names a query must include. SqlWhereStatements gives
 * condition strings: the value test first, then one join condition per relation, with duplicates
 * dropped. Both constructors and Copy give the criteria its own CTableRelation objects, so
 * changing the source list or its relations afterwards does not affect it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using luminaire;

namespace pps
{
    public class CDbCriteria
    {
        private ECriteria ivId;
        private string ivName;
        private string ivTable;
        private string ivColumn;
        /// <summary>
        /// Join conditions linking ivTable to other tables; the default constructor leaves this
        /// null.
        /// </summary>
        private List<CTableRelation> ivTableRelations;
        /// <summary>
        /// Accepted values for ivTable.ivColumn, combined with OR in SqlWhereStatements; null or
        /// empty adds no value test.
        /// </summary>
        private string[]      ivValues;

        public CDbCriteria()
        {
        }

        public CDbCriteria(ECriteria aId, string aName, string aTable, string aColumn, List<CTableRelation> aTableRelations)
        {
            ivId = aId;
            ivName = aName;
            ivTable = aTable;
            ivColumn = aColumn;
            // Each relation is copied into a new CTableRelation rather than sharing the caller's
            // objects.
            ivTableRelations = new List<CTableRelation>(aTableRelations.Count);
            CTableRelation tableRelation;
            foreach (CTableRelation criteria in aTableRelations)
            {
                tableRelation = new CTableRelation();
                tableRelation.Copy(criteria);
                ivTableRelations.Add(tableRelation);
            }
            ivValues = null;
        }

        /// <summary>
        /// Deep copy of the relations and values. A null aCriteria.Values is copied as null, which
        /// means no value filter.
        /// </summary>
        public void Copy(CDbCriteria aCriteria)
        {
            ivId = aCriteria.Id;
            ivName = aCriteria.Name;
            ivTable = aCriteria.Table;
            ivColumn = aCriteria.Column;
            ivTableRelations = new List<CTableRelation>(aCriteria.ivTableRelations.Count);
            CTableRelation tableRelation;
            foreach (CTableRelation criteria in aCriteria.TableRelations)
            {
                tableRelation = new CTableRelation();
                tableRelation.Copy(criteria);
                ivTableRelations.Add(tableRelation);
            }
            ivValues = null;
            if (aCriteria.Values != null)
            {
                ivValues = new string[aCriteria.Values.Length];
                aCriteria.Values.CopyTo(ivValues, 0);
            }
        }


        public override string ToString()
        {
            return ivName;
        }

        public ECriteria Id
        {
            get { return ivId; }
            set { ivId = value; }
        }

        public string Name 
        { 
            get { return ivName; }
            set { ivName = value; }
        }

        public string Table
        {
            get { return ivTable; }
            set { ivTable = value; }
        }

        public string Column 
        {
            get { return ivColumn; }
            set { ivColumn = value; }
        }

        public List<CTableRelation> TableRelations
        {
            get { return ivTableRelations; }
            set { ivTableRelations = value; }
        }
            
        public string[] Values
        {
            get { return ivValues; }
            set { ivValues = value; }
        }

        /// <summary>
        /// Returns ivTable followed by every table named in the relations, each once. Example:
        /// table "Lum" with relations Lum.A = Fam.A and Fam.B = Cat.B gives Lum, Fam, Cat. An empty
        /// ivTable is left out.
        /// </summary>
        public List<string> RequiredTables()
        {
            List<string> requiredTables = new List<string>();
            if (ivTable != "")
            {
                requiredTables.Add(ivTable);
            }
            if (ivTableRelations != null )
            {
                foreach (CTableRelation tableRelation in ivTableRelations)
                {
                    if (!requiredTables.Contains(tableRelation.Table1))
                    {
                        requiredTables.Add(tableRelation.Table1);
                    }
                    if (!requiredTables.Contains(tableRelation.Table2))
                    {
                        requiredTables.Add(tableRelation.Table2);
                    }
                }
            }
            return requiredTables;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit between the quotes of an SQL string
        /// literal, e.g. O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlLiteral(string aValue)
        {
            return aValue == null ? aValue : aValue.Replace("'", "''");
        }

        public List<string> SqlWhereStatements()
        {
            List<string> statements = new List<string>();
            string statement;
        
            // One value gives T.C = 'a'; several give (T.C = 'a' OR T.C = 'b'), parenthesised so
            // the alternatives stay one group next to other conditions.
            if (ivValues != null && ivValues.Length > 0)
            {
                if (ivValues.Length == 1)
                {
                    statement = ivTable + "." + ivColumn + " = '" + SqlLiteral(ivValues[0]) + "'";
                }
                else
                {
                    statement = "(" + ivTable + "." + ivColumn + " = '" + SqlLiteral(ivValues[0]) + "'";
                    for (int i = 1; i < ivValues.Length; i++)
                    {
                        statement += " OR " + ivTable + "." + ivColumn + " = '" + SqlLiteral(ivValues[i]) + "'";
                    }
                    statement += ")";
                }
                if (!statements.Contains(statement))
                {
                    statements.Add(statement);
                }
            }

            // Unlike RequiredTables this loop has no null check, so ivTableRelations must have
            // been set by a constructor, Copy or the property.
            foreach (CTableRelation tableRelation in ivTableRelations)
            {
                statement = tableRelation.ToString();
                if (!statements.Contains(statement))
                {
                    statements.Add(statement);
                }
            }
            return statements;
        }
    }
}
