/*
 * Keeps the project details as five strings that report their changes. Input copies another
 * instance's values into this one through the setters. ExportWord writes them into the report
 * template's ProjectName, CompanyName, NameOfEditor, MemberOfBeam and DateOfReport fields.
 */
using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// Project details printed in the report's header and footer.
    /// </summary>
    [Serializable]
    public class Information : VariableBase
    {
        #region Private
        private string _Project;
        private string _Company;
        private string _Name;
        private string _Member;
        private string _Date;
        #endregion

        #region Methods
        /// <summary>
        /// Copies into this existing object rather than replacing it, so references held elsewhere
        /// keep seeing the values; null strings are copied unchanged.
        /// </summary>
        public void Input(Information DataInput)
        {
            this.Project = DataInput.Project;
            this.Company = DataInput.Company;
            this.Name = DataInput.Name;
            this.Member = DataInput.Member;
            this.Date = DataInput.Date;
        }
        #endregion

        #region Properties
        public string Project
        {
            get { return this._Project; }
            set
            {
                this._Project = value;
                this.OnPropertyChanged("Project");
            }
        }
        public string Company
        {
            get { return this._Company; }
            set
            {
                this._Company = value;
                this.OnPropertyChanged("Company");
            }
        }
        /// <summary>
        /// The designer's name.
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        public string Member
        {
            get { return this._Member; }
            set
            {
                this._Member = value;
                this.OnPropertyChanged("Member");
            }
        }
        /// <summary>
        /// Kept as text rather than a DateTime, so ExportWord writes it into DateOfReport without
        /// any formatting.
        /// </summary>
        public string Date
        {
            get { return this._Date; }
            set
            {
                this._Date = value;
                this.OnPropertyChanged("Date");
            }
        }
        #endregion
    }
}
