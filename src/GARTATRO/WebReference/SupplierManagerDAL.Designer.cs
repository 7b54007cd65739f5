namespace GARTATRO.WebReference {
    using System;
    
    
    
    /// <summary>
    ///表示类型化数据集的类。
    /// </summary>
    public partial class SupplierManagerDAL : global::System.Data.DataSet {
        /// <summary>
        ///表示DataRow的强类型类。
        ///</summary>
        public partial class S_QualityEvaluateRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UsedReal {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.UsedRealColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“UsedReal”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.UsedRealColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PPMCal {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.PPMCalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“PPMCal”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.PPMCalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PPMScore {
                get {
                    return ((byte)(this[this.tableS_QualityEvaluate.PPMScoreColumn]));
                }
                set {
                    this[this.tableS_QualityEvaluate.PPMScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SampleDefect {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.SampleDefectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“SampleDefect”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.SampleDefectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SampleCount {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.SampleCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“SampleCount”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.SampleCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Weight {
                get {
                    try {
                        return ((string)(this[this.tableS_QualityEvaluate.WeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“Weight”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.WeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SampleCal {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.SampleCalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“SampleCal”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.SampleCalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte SampleScore {
                get {
                    return ((byte)(this[this.tableS_QualityEvaluate.SampleScoreColumn]));
                }
                set {
                    this[this.tableS_QualityEvaluate.SampleScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FreezeCount {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.FreezeCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“FreezeCount”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.FreezeCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int theOutput {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.theOutputColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“theOutput”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.theOutputColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FreezeCal {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.FreezeCalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“FreezeCal”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.FreezeCalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte FreezeScore {
                get {
                    return ((byte)(this[this.tableS_QualityEvaluate.FreezeScoreColumn]));
                }
                set {
                    this[this.tableS_QualityEvaluate.FreezeScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StoppedTime {
                get {
                    try {
                        return ((int)(this[this.tableS_QualityEvaluate.StoppedTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“StoppedTime”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.StoppedTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte StoppedScore {
                get {
                    return ((byte)(this[this.tableS_QualityEvaluate.StoppedScoreColumn]));
                }
                set {
                    this[this.tableS_QualityEvaluate.StoppedScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte TotalScore {
                get {
                    return ((byte)(this[this.tableS_QualityEvaluate.TotalScoreColumn]));
                }
                set {
                    this[this.tableS_QualityEvaluate.TotalScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EvaluateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableS_QualityEvaluate.EvaluateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_QualityEvaluate”中列“EvaluateTime”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_QualityEvaluate.EvaluateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifiedBatchNull() {
                return this.IsNull(this.tableS_QualityEvaluate.QualifiedBatchColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifiedBatchNull() {
                this[this.tableS_QualityEvaluate.QualifiedBatchColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalBatchNull() {
                return this.IsNull(this.tableS_QualityEvaluate.TotalBatchColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalBatchNull() {
                this[this.tableS_QualityEvaluate.TotalBatchColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifiedCalNull() {
                return this.IsNull(this.tableS_QualityEvaluate.QualifiedCalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifiedCalNull() {
                this[this.tableS_QualityEvaluate.QualifiedCalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFailureRealNull() {
                return this.IsNull(this.tableS_QualityEvaluate.FailureRealColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFailureRealNull() {
                this[this.tableS_QualityEvaluate.FailureRealColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsedRealNull() {
                return this.IsNull(this.tableS_QualityEvaluate.UsedRealColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsedRealNull() {
                this[this.tableS_QualityEvaluate.UsedRealColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPPMCalNull() {
                return this.IsNull(this.tableS_QualityEvaluate.PPMCalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPPMCalNull() {
                this[this.tableS_QualityEvaluate.PPMCalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleDefectNull() {
                return this.IsNull(this.tableS_QualityEvaluate.SampleDefectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleDefectNull() {
                this[this.tableS_QualityEvaluate.SampleDefectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleCountNull() {
                return this.IsNull(this.tableS_QualityEvaluate.SampleCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleCountNull() {
                this[this.tableS_QualityEvaluate.SampleCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWeightNull() {
                return this.IsNull(this.tableS_QualityEvaluate.WeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWeightNull() {
                this[this.tableS_QualityEvaluate.WeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleCalNull() {
                return this.IsNull(this.tableS_QualityEvaluate.SampleCalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleCalNull() {
                this[this.tableS_QualityEvaluate.SampleCalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFreezeCountNull() {
                return this.IsNull(this.tableS_QualityEvaluate.FreezeCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFreezeCountNull() {
                this[this.tableS_QualityEvaluate.FreezeCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstheOutputNull() {
                return this.IsNull(this.tableS_QualityEvaluate.theOutputColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettheOutputNull() {
                this[this.tableS_QualityEvaluate.theOutputColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFreezeCalNull() {
                return this.IsNull(this.tableS_QualityEvaluate.FreezeCalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFreezeCalNull() {
                this[this.tableS_QualityEvaluate.FreezeCalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStoppedTimeNull() {
                return this.IsNull(this.tableS_QualityEvaluate.StoppedTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStoppedTimeNull() {
                this[this.tableS_QualityEvaluate.StoppedTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEvaluateTimeNull() {
                return this.IsNull(this.tableS_QualityEvaluate.EvaluateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEvaluateTimeNull() {
                this[this.tableS_QualityEvaluate.EvaluateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateRow[] GetS_DeliveryEvaluateRows() {
                if ((this.Table.ChildRelations["S_QualityEvaluate_S_DeliveryEvaluate"] == null)) {
                    return new S_DeliveryEvaluateRow[0];
                }
                else {
                    return ((S_DeliveryEvaluateRow[])(base.GetChildRows(this.Table.ChildRelations["S_QualityEvaluate_S_DeliveryEvaluate"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_TechnologyEvaluateRow[] GetS_TechnologyEvaluateRows() {
                if ((this.Table.ChildRelations["S_QualityEvaluate_S_TechnologyEvaluate"] == null)) {
                    return new S_TechnologyEvaluateRow[0];
                }
                else {
                    return ((S_TechnologyEvaluateRow[])(base.GetChildRows(this.Table.ChildRelations["S_QualityEvaluate_S_TechnologyEvaluate"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_PriceEvaluateRow[] GetS_PriceEvaluateRows() {
                if ((this.Table.ChildRelations["S_QualityEvaluate_S_PriceEvaluate"] == null)) {
                    return new S_PriceEvaluateRow[0];
                }
                else {
                    return ((S_PriceEvaluateRow[])(base.GetChildRows(this.Table.ChildRelations["S_QualityEvaluate_S_PriceEvaluate"])));
                }
            }
        }
        
        /// <summary>
        ///表示DataRow的强类型类。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class S_DeliveryEvaluateRow : global::System.Data.DataRow {
            
            private S_DeliveryEvaluateDataTable tableS_DeliveryEvaluate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal S_DeliveryEvaluateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableS_DeliveryEvaluate = ((S_DeliveryEvaluateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SupplierID {
                get {
                    return ((string)(this[this.tableS_DeliveryEvaluate.SupplierIDColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.SupplierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EYear {
                get {
                    return ((string)(this[this.tableS_DeliveryEvaluate.EYearColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.EYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EQuarter {
                get {
                    return ((string)(this[this.tableS_DeliveryEvaluate.EQuarterColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.EQuarterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FatalFlaws {
                get {
                    return ((bool)(this[this.tableS_DeliveryEvaluate.FatalFlawsColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.FatalFlawsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeliveryOnTime {
                get {
                    return ((int)(this[this.tableS_DeliveryEvaluate.DeliveryOnTimeColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.DeliveryOnTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OnTimeScore {
                get {
                    return ((int)(this[this.tableS_DeliveryEvaluate.OnTimeScoreColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.OnTimeScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StoppedTime {
                get {
                    return ((int)(this[this.tableS_DeliveryEvaluate.StoppedTimeColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.StoppedTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StoppedScore {
                get {
                    return ((int)(this[this.tableS_DeliveryEvaluate.StoppedScoreColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.StoppedScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Cooperation {
                get {
                    return ((string)(this[this.tableS_DeliveryEvaluate.CooperationColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.CooperationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CooperationScore {
                get {
                    return ((int)(this[this.tableS_DeliveryEvaluate.CooperationScoreColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.CooperationScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalScore {
                get {
                    return ((int)(this[this.tableS_DeliveryEvaluate.TotalScoreColumn]));
                }
                set {
                    this[this.tableS_DeliveryEvaluate.TotalScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EvaluateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableS_DeliveryEvaluate.EvaluateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_DeliveryEvaluate”中列“EvaluateTime”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_DeliveryEvaluate.EvaluateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_QualityEvaluateRow S_QualityEvaluateRow {
                get {
                    return ((S_QualityEvaluateRow)(this.GetParentRow(this.Table.ParentRelations["S_QualityEvaluate_S_DeliveryEvaluate"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["S_QualityEvaluate_S_DeliveryEvaluate"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEvaluateTimeNull() {
                return this.IsNull(this.tableS_DeliveryEvaluate.EvaluateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEvaluateTimeNull() {
                this[this.tableS_DeliveryEvaluate.EvaluateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_TechnologyEvaluateRow[] GetS_TechnologyEvaluateRows() {
                if ((this.Table.ChildRelations["S_DeliveryEvaluate_S_TechnologyEvaluate"] == null)) {
                    return new S_TechnologyEvaluateRow[0];
                }
                else {
                    return ((S_TechnologyEvaluateRow[])(base.GetChildRows(this.Table.ChildRelations["S_DeliveryEvaluate_S_TechnologyEvaluate"])));
                }
            }
        }
        
        /// <summary>
        ///表示DataRow的强类型类。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class S_TechnologyEvaluateRow : global::System.Data.DataRow {
            
            private S_TechnologyEvaluateDataTable tableS_TechnologyEvaluate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal S_TechnologyEvaluateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableS_TechnologyEvaluate = ((S_TechnologyEvaluateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SupplierID {
                get {
                    return ((string)(this[this.tableS_TechnologyEvaluate.SupplierIDColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.SupplierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EYear {
                get {
                    return ((string)(this[this.tableS_TechnologyEvaluate.EYearColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.EYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EMonth {
                get {
                    return ((string)(this[this.tableS_TechnologyEvaluate.EMonthColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.EMonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Flaws {
                get {
                    return ((bool)(this[this.tableS_TechnologyEvaluate.FlawsColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.FlawsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Cooperation {
                get {
                    return ((string)(this[this.tableS_TechnologyEvaluate.CooperationColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.CooperationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CooperationScore {
                get {
                    return ((int)(this[this.tableS_TechnologyEvaluate.CooperationScoreColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.CooperationScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalScore {
                get {
                    return ((int)(this[this.tableS_TechnologyEvaluate.TotalScoreColumn]));
                }
                set {
                    this[this.tableS_TechnologyEvaluate.TotalScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EvaluateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableS_TechnologyEvaluate.EvaluateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_TechnologyEvaluate”中列“EvaluateTime”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_TechnologyEvaluate.EvaluateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_QualityEvaluateRow S_QualityEvaluateRow {
                get {
                    return ((S_QualityEvaluateRow)(this.GetParentRow(this.Table.ParentRelations["S_QualityEvaluate_S_TechnologyEvaluate"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["S_QualityEvaluate_S_TechnologyEvaluate"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateRow S_DeliveryEvaluateRow {
                get {
                    return ((S_DeliveryEvaluateRow)(this.GetParentRow(this.Table.ParentRelations["S_DeliveryEvaluate_S_TechnologyEvaluate"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["S_DeliveryEvaluate_S_TechnologyEvaluate"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEvaluateTimeNull() {
                return this.IsNull(this.tableS_TechnologyEvaluate.EvaluateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEvaluateTimeNull() {
                this[this.tableS_TechnologyEvaluate.EvaluateTimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///表示DataRow的强类型类。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class S_PriceEvaluateRow : global::System.Data.DataRow {
            
            private S_PriceEvaluateDataTable tableS_PriceEvaluate;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal S_PriceEvaluateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableS_PriceEvaluate = ((S_PriceEvaluateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SupplierID {
                get {
                    return ((string)(this[this.tableS_PriceEvaluate.SupplierIDColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.SupplierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EYear {
                get {
                    return ((string)(this[this.tableS_PriceEvaluate.EYearColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.EYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EQuarter {
                get {
                    return ((string)(this[this.tableS_PriceEvaluate.EQuarterColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.EQuarterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Flaws {
                get {
                    return ((bool)(this[this.tableS_PriceEvaluate.FlawsColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.FlawsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SupplyPrice {
                get {
                    try {
                        return ((double)(this[this.tableS_PriceEvaluate.SupplyPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_PriceEvaluate”中列“SupplyPrice”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_PriceEvaluate.SupplyPriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LastyearPrice {
                get {
                    try {
                        return ((double)(this[this.tableS_PriceEvaluate.LastyearPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_PriceEvaluate”中列“LastyearPrice”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_PriceEvaluate.LastyearPriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PriceCal {
                get {
                    return ((int)(this[this.tableS_PriceEvaluate.PriceCalColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.PriceCalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PriceScore {
                get {
                    return ((int)(this[this.tableS_PriceEvaluate.PriceScoreColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.PriceScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Cooperation {
                get {
                    return ((string)(this[this.tableS_PriceEvaluate.CooperationColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.CooperationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CooperationScore {
                get {
                    return ((int)(this[this.tableS_PriceEvaluate.CooperationScoreColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.CooperationScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalScore {
                get {
                    return ((int)(this[this.tableS_PriceEvaluate.TotalScoreColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.TotalScoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EvaluateTime {
                get {
                    return ((global::System.DateTime)(this[this.tableS_PriceEvaluate.EvaluateTimeColumn]));
                }
                set {
                    this[this.tableS_PriceEvaluate.EvaluateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reason {
                get {
                    try {
                        return ((string)(this[this.tableS_PriceEvaluate.ReasonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“S_PriceEvaluate”中列“Reason”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableS_PriceEvaluate.ReasonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_QualityEvaluateRow S_QualityEvaluateRow {
                get {
                    return ((S_QualityEvaluateRow)(this.GetParentRow(this.Table.ParentRelations["S_QualityEvaluate_S_PriceEvaluate"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["S_QualityEvaluate_S_PriceEvaluate"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupplyPriceNull() {
                return this.IsNull(this.tableS_PriceEvaluate.SupplyPriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSupplyPriceNull() {
                this[this.tableS_PriceEvaluate.SupplyPriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastyearPriceNull() {
                return this.IsNull(this.tableS_PriceEvaluate.LastyearPriceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastyearPriceNull() {
                this[this.tableS_PriceEvaluate.LastyearPriceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReasonNull() {
                return this.IsNull(this.tableS_PriceEvaluate.ReasonColumn);
            }
        }
    }
}
