// The rest of SupplierManagerDAL: the quality table's column fields and constructor, the quality row's constructor,
// the delivery table's column setup, the technology and price tables, and the row-change event types.
#pragma warning disable 1591

namespace GARTATRO.WebReference {
    
    
    public partial class SupplierManagerDAL {
        
        public partial class S_QualityEvaluateDataTable {

            /// <summary>
            /// One DataColumn reference per column of the quality table, kept in fields so code in
            /// the table can reach a column without looking it up by name. By name, they cover the
            /// period (EYear, EMonth) and FatalFlaws. Then come Batch, PPM, Sample and Freeze
            /// groups, each ending in a Cal and a Score column, followed by StoppedTime with
            /// StoppedScore, and finally TotalScore and EvaluateTime.
            /// </summary>
            private global::System.Data.DataColumn columnSupplierID;

            private global::System.Data.DataColumn columnEYear;

            private global::System.Data.DataColumn columnEMonth;

            private global::System.Data.DataColumn columnFatalFlaws;

            private global::System.Data.DataColumn columnQualifiedBatch;

            private global::System.Data.DataColumn columnTotalBatch;

            private global::System.Data.DataColumn columnQualifiedCal;

            private global::System.Data.DataColumn columnBatchScore;

            private global::System.Data.DataColumn columnFailureReal;

            private global::System.Data.DataColumn columnUsedReal;

            private global::System.Data.DataColumn columnPPMCal;

            private global::System.Data.DataColumn columnPPMScore;

            private global::System.Data.DataColumn columnSampleDefect;

            private global::System.Data.DataColumn columnSampleCount;

            /// <summary>
            /// Weight sits inside the Sample group, between SampleCount and SampleCal.
            /// </summary>
            private global::System.Data.DataColumn columnWeight;

            private global::System.Data.DataColumn columnSampleCal;

            private global::System.Data.DataColumn columnSampleScore;

            private global::System.Data.DataColumn columnFreezeCount;

            /// <summary>
            /// This field is spelled columntheOutput, with a lower-case "the", unlike its
            /// neighbours. Code that refers to it has to use that exact spelling.
            /// </summary>
            private global::System.Data.DataColumn columntheOutput;

            private global::System.Data.DataColumn columnFreezeCal;

            private global::System.Data.DataColumn columnFreezeScore;

            private global::System.Data.DataColumn columnStoppedTime;

            private global::System.Data.DataColumn columnStoppedScore;

            /// <summary>
            /// TotalScore and EvaluateTime close the column list here, as they do in the delivery
            /// and technology tables. The price table adds Reason after them.
            /// </summary>
            private global::System.Data.DataColumn columnTotalScore;

            private global::System.Data.DataColumn columnEvaluateTime;

            /// <summary>
            /// Backing delegates for this table's four row events: changing, changed, deleting and
            /// deleted. Each is null until a handler is attached, and attaching several combines
            /// them into one invocation list.
            /// </summary>
            private S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowChangingEvent;
            
            private S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowChangedEvent;
            
            private S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowDeletingEvent;
            
            private S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowDeletedEvent;

            /// <summary>
            /// The table name is set before BeginInit so it is in place while InitClass adds
            /// columns. BeginInit and EndInit bracket that work so the DataTable finishes its
            /// initialization once every column exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_QualityEvaluateDataTable() {
                this.TableName = "S_QualityEvaluate";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
        
        public partial class S_QualityEvaluateRow {
            
            /// <summary>
            /// Typed reference to the owning table, saved once at construction so later reads need
            /// no cast.
            /// </summary>
            private S_QualityEvaluateDataTable tableS_QualityEvaluate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal S_QualityEvaluateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if this row is built for a table that is
                // not an S_QualityEvaluateDataTable.
                this.tableS_QualityEvaluate = ((S_QualityEvaluateDataTable)(this.Table));
            }
        }
        
        public partial class S_DeliveryEvaluateDataTable {

            /// <summary>
            /// Enumerates the Rows collection directly. Items are typed as object, and for this
            /// table they are S_DeliveryEvaluateRow instances because NewRowFromBuilder creates
            /// them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Rebinds each column field to a column that already exists in Columns, looking it up
            /// by name; InitClass creates the columns instead. The names here must match those in
            /// InitClass exactly. The string indexer of DataColumnCollection returns null for an
            /// unknown name, and the field would then be null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSupplierID = base.Columns["SupplierID"];
                this.columnEYear = base.Columns["EYear"];
                this.columnEQuarter = base.Columns["EQuarter"];
                this.columnFatalFlaws = base.Columns["FatalFlaws"];
                this.columnDeliveryOnTime = base.Columns["DeliveryOnTime"];
                this.columnOnTimeScore = base.Columns["OnTimeScore"];
                this.columnStoppedTime = base.Columns["StoppedTime"];
                this.columnStoppedScore = base.Columns["StoppedScore"];
                this.columnCooperation = base.Columns["Cooperation"];
                this.columnCooperationScore = base.Columns["CooperationScore"];
                this.columnTotalScore = base.Columns["TotalScore"];
                this.columnEvaluateTime = base.Columns["EvaluateTime"];
            }

            /// <summary>
            /// Creates and adds the twelve delivery columns in a fixed order, which sets their
            /// ordinals: SupplierID is 0 and EvaluateTime is 11. Each column has no expression, so
            /// it is a plain stored value, and it is mapped as an XML element when the table is
            /// written as XML.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // SupplierID is the first column, and a string, in every table this file builds.
                this.columnSupplierID = new global::System.Data.DataColumn("SupplierID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierID);
                // EYear and EQuarter are strings, not numbers, so sorting or comparing them is
                // done as text.
                this.columnEYear = new global::System.Data.DataColumn("EYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEYear);
                this.columnEQuarter = new global::System.Data.DataColumn("EQuarter", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEQuarter);
                // FatalFlaws is this table's only Boolean column. Apart from EvaluateTime, the
                // other columns that are not text are Int32.
                this.columnFatalFlaws = new global::System.Data.DataColumn("FatalFlaws", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatalFlaws);
                this.columnDeliveryOnTime = new global::System.Data.DataColumn("DeliveryOnTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryOnTime);
                this.columnOnTimeScore = new global::System.Data.DataColumn("OnTimeScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOnTimeScore);
                this.columnStoppedTime = new global::System.Data.DataColumn("StoppedTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoppedTime);
                this.columnStoppedScore = new global::System.Data.DataColumn("StoppedScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoppedScore);
                // Cooperation is stored as text, while CooperationScore beside it is Int32. The
                // same pair appears in the technology and price tables.
                this.columnCooperation = new global::System.Data.DataColumn("Cooperation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCooperation);
                this.columnCooperationScore = new global::System.Data.DataColumn("CooperationScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCooperationScore);
                this.columnTotalScore = new global::System.Data.DataColumn("TotalScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalScore);
                this.columnEvaluateTime = new global::System.Data.DataColumn("EvaluateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEvaluateTime);
            }

            /// <summary>
            /// The DataTable calls this whenever it builds a row, so rows from NewRow and rows
            /// loaded into the table come back as S_DeliveryEvaluateRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new S_DeliveryEvaluateRow(builder);
            }
            
            /// <summary>
            /// Reports the row type to the DataTable, so it has to name the same type
            /// NewRowFromBuilder returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(S_DeliveryEvaluateRow);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class S_TechnologyEvaluateDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Column fields for the technology table: eight columns on a monthly period (EYear,
            /// EMonth). Flaws takes the place of the FatalFlaws column used by the delivery table.
            /// </summary>
            private global::System.Data.DataColumn columnSupplierID;

            private global::System.Data.DataColumn columnEYear;

            private global::System.Data.DataColumn columnEMonth;

            private global::System.Data.DataColumn columnFlaws;

            private global::System.Data.DataColumn columnCooperation;

            private global::System.Data.DataColumn columnCooperationScore;

            private global::System.Data.DataColumn columnTotalScore;

            private global::System.Data.DataColumn columnEvaluateTime;

            /// <summary>
            /// Same construction order as the other tables: the name first, then InitClass between
            /// BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_TechnologyEvaluateDataTable() {
                this.TableName = "S_TechnologyEvaluate";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The column properties return the cached fields. They are non-null once the
            /// constructor has run InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SupplierIDColumn {
                get {
                    // Returns the field itself rather than a fresh lookup, so it reflects whatever
                    // was last assigned to the field.
                    return this.columnSupplierID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EYearColumn {
                get {
                    return this.columnEYear;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EMonthColumn {
                get {
                    return this.columnEMonth;
                }
            }

            /// <summary>
            /// Flaws is Boolean here, as FatalFlaws is in the delivery table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FlawsColumn {
                get {
                    return this.columnFlaws;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CooperationColumn {
                get {
                    return this.columnCooperation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CooperationScoreColumn {
                get {
                    return this.columnCooperationScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalScoreColumn {
                get {
                    return this.columnTotalScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EvaluateTimeColumn {
                get {
                    return this.columnEvaluateTime;
                }
            }

            /// <summary>
            /// Adds the eight technology columns, with ordinals from SupplierID at 0 to
            /// EvaluateTime at 7. Besides the period, this table holds only the flaw flag, the
            /// cooperation pair and the totals.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSupplierID = new global::System.Data.DataColumn("SupplierID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierID);
                this.columnEYear = new global::System.Data.DataColumn("EYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEYear);
                this.columnEMonth = new global::System.Data.DataColumn("EMonth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEMonth);
                this.columnFlaws = new global::System.Data.DataColumn("Flaws", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlaws);
                this.columnCooperation = new global::System.Data.DataColumn("Cooperation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCooperation);
                this.columnCooperationScore = new global::System.Data.DataColumn("CooperationScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCooperationScore);
                this.columnTotalScore = new global::System.Data.DataColumn("TotalScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalScore);
                this.columnEvaluateTime = new global::System.Data.DataColumn("EvaluateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEvaluateTime);
            }

            /// <summary>
            /// Builds every row of this table as an S_TechnologyEvaluateRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new S_TechnologyEvaluateRow(builder);
            }
            
            /// <summary>
            /// Must name the same type that NewRowFromBuilder returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(S_TechnologyEvaluateRow);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class S_PriceEvaluateDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Column fields for the price table: thirteen columns on a quarterly period, like the
            /// delivery table. Beyond the shared columns, it adds two prices, a PriceCal and
            /// PriceScore pair, and a Reason text.
            /// </summary>
            private global::System.Data.DataColumn columnSupplierID;

            private global::System.Data.DataColumn columnEYear;

            private global::System.Data.DataColumn columnEQuarter;

            private global::System.Data.DataColumn columnFlaws;

            private global::System.Data.DataColumn columnSupplyPrice;

            private global::System.Data.DataColumn columnLastyearPrice;

            private global::System.Data.DataColumn columnPriceCal;

            private global::System.Data.DataColumn columnPriceScore;

            private global::System.Data.DataColumn columnCooperation;

            private global::System.Data.DataColumn columnCooperationScore;

            private global::System.Data.DataColumn columnTotalScore;

            private global::System.Data.DataColumn columnEvaluateTime;

            private global::System.Data.DataColumn columnReason;

            /// <summary>
            /// Constructed the same way as the other tables, so every column field is set before
            /// the constructor returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_PriceEvaluateDataTable() {
                this.TableName = "S_PriceEvaluate";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SupplierIDColumn {
                get {
                    return this.columnSupplierID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EYearColumn {
                get {
                    return this.columnEYear;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EQuarterColumn {
                get {
                    return this.columnEQuarter;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FlawsColumn {
                get {
                    return this.columnFlaws;
                }
            }

            /// <summary>
            /// SupplyPrice and LastyearPrice are the only Double columns that any InitClass in this
            /// file creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SupplyPriceColumn {
                get {
                    return this.columnSupplyPrice;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastyearPriceColumn {
                get {
                    return this.columnLastyearPrice;
                }
            }

            /// <summary>
            /// PriceCal and PriceScore are Int32, even though the prices beside them are Double.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriceCalColumn {
                get {
                    return this.columnPriceCal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriceScoreColumn {
                get {
                    return this.columnPriceScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CooperationColumn {
                get {
                    return this.columnCooperation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CooperationScoreColumn {
                get {
                    return this.columnCooperationScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalScoreColumn {
                get {
                    return this.columnTotalScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EvaluateTimeColumn {
                get {
                    return this.columnEvaluateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReasonColumn {
                get {
                    return this.columnReason;
                }
            }

            /// <summary>
            /// Adds the thirteen price columns. Reason is added last, so its ordinal is 12;
            /// inserting a column earlier would shift it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSupplierID = new global::System.Data.DataColumn("SupplierID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierID);
                this.columnEYear = new global::System.Data.DataColumn("EYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEYear);
                this.columnEQuarter = new global::System.Data.DataColumn("EQuarter", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEQuarter);
                this.columnFlaws = new global::System.Data.DataColumn("Flaws", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlaws);
                // Both price columns are created as System.Double.
                this.columnSupplyPrice = new global::System.Data.DataColumn("SupplyPrice", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplyPrice);
                this.columnLastyearPrice = new global::System.Data.DataColumn("LastyearPrice", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastyearPrice);
                this.columnPriceCal = new global::System.Data.DataColumn("PriceCal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriceCal);
                this.columnPriceScore = new global::System.Data.DataColumn("PriceScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriceScore);
                this.columnCooperation = new global::System.Data.DataColumn("Cooperation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCooperation);
                this.columnCooperationScore = new global::System.Data.DataColumn("CooperationScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCooperationScore);
                this.columnTotalScore = new global::System.Data.DataColumn("TotalScore", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalScore);
                this.columnEvaluateTime = new global::System.Data.DataColumn("EvaluateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEvaluateTime);
                this.columnReason = new global::System.Data.DataColumn("Reason", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReason);
            }

            /// <summary>
            /// Builds every row of this table as an S_PriceEvaluateRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new S_PriceEvaluateRow(builder);
            }
            
            /// <summary>
            /// Must agree with the type that NewRowFromBuilder returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(S_PriceEvaluateRow);
            }
        }

        /// <summary>
        /// Handler signature for the four quality row events whose backing fields are in
        /// S_QualityEvaluateDataTable: the sender first, then the event data.
        /// </summary>
        public delegate void S_QualityEvaluateRowChangeEventHandler(object sender, S_QualityEvaluateRowChangeEvent e);
        
        /// <summary>
        /// Event data type for quality row events. Its constructor takes the row and a
        /// DataRowAction that names the kind of change, such as Add, Change or Delete.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class S_QualityEvaluateRowChangeEvent : global::System.EventArgs {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_QualityEvaluateRowChangeEvent(S_QualityEvaluateRow row, global::System.Data.DataRowAction action) {
            }
                                }

        /// <summary>
        /// Handler signature for delivery row events, shaped like the quality one.
        /// </summary>
        public delegate void S_DeliveryEvaluateRowChangeEventHandler(object sender, S_DeliveryEvaluateRowChangeEvent e);
        
        /// <summary>
        /// Event data type for delivery row events. Its constructor takes the row and its
        /// DataRowAction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class S_DeliveryEvaluateRowChangeEvent : global::System.EventArgs {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateRowChangeEvent(S_DeliveryEvaluateRow row, global::System.Data.DataRowAction action) {
            }
                                }
    }
}

#pragma warning restore 1591
