/*
 * Maps RegisterData onto four lookup tables chosen by the RegisterType string. UpdateRegister
 * inserts, edits or deletes a row through the shared Program.dc LINQ to SQL context and writes the
 * resulting key back into data.Id, ReadRegisterData finds an entry in Program's matching
 * collection, and FillRegisterData asks Program to build the matching list. Deletes are first
 * checked against clients that use the entry, and an unknown type string changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DosiBase.Classes
{
    public static class RegisterProcess
    {
        public static void UpdateRegister(RegisterData data)
        {
            // The usage check runs before the try, so a BusinessException from it stops the update
            // before anything is submitted.
            if (data.Delete)
                VerifyDeleteItem(data);

            try
            {
                // The type string must match a case exactly, including letter case and the space
                // in "Risk category"; anything else submits nothing.
                switch (data.RegisterType)
                {
                    case "Profession":
                        UpdateProfession(data);
                        break;
                    case "Operation":
                        UpdateOperation(data);
                        break;
                    case "Risk category":
                        UpdateRiskCategory(data);
                        break;
                    case "Country":
                        UpdateCountry(data);
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                // The connection of the shared Program.dc is closed whether the update succeeded
                // or threw.
                Program.dc.Connection.Close();
            }
        }

        private static void UpdateProfession(RegisterData data)
        {
            tProfession retVal_Profession = new tProfession();

            // An Id of 0 or less means a new row; its key is read only after SubmitChanges, once
            // the database has assigned it.
            if (data.Id <= 0)
            {
                retVal_Profession = new tProfession { Code = data.Code, Name = data.Name };
                Program.dc.Professions.InsertOnSubmit(retVal_Profession);
            }
            else
            {
                // First throws when no row has this Id.
                retVal_Profession = Program.dc.Professions.Where(a => a.PRid.Equals(data.Id)).First();

                if (data.Delete)
                    Program.dc.Professions.DeleteOnSubmit(retVal_Profession);
                else
                {
                    retVal_Profession.Code = data.Code;
                    retVal_Profession.Name = data.Name;
                }
            }

            Program.dc.SubmitChanges();
            // Writes the key back so the caller sees the new Id after an insert, e.g. 0 becomes
            // the generated PRid; after a delete it keeps the removed row's key.
            data.Id = retVal_Profession.PRid;
        }

        /// <summary>
        /// Same flow as UpdateProfession, on Operations keyed by Oid.
        /// </summary>
        private static void UpdateOperation(RegisterData data)
        {
            tOperation retVal_Operation = new tOperation();

            if (data.Id <= 0)
            {
                retVal_Operation = new tOperation { Code = data.Code, Name = data.Name };
                Program.dc.Operations.InsertOnSubmit(retVal_Operation);
            }
            else
            {
                retVal_Operation = Program.dc.Operations.Where(a => a.Oid.Equals(data.Id)).First();

                if (data.Delete)
                    Program.dc.Operations.DeleteOnSubmit(retVal_Operation);
                else
                {
                    retVal_Operation.Code = data.Code;
                    retVal_Operation.Name = data.Name;
                }
            }

            Program.dc.SubmitChanges();
            data.Id = retVal_Operation.Oid;
        }

        /// <summary>
        /// Same flow as UpdateProfession, on RiskCategories keyed by RCid.
        /// </summary>
        private static void UpdateRiskCategory(RegisterData data)
        {
            tRiskCategory retVal_RiskCategory = new tRiskCategory();

            if (data.Id <= 0)
            {
                retVal_RiskCategory = new tRiskCategory { Code = data.Code, Name = data.Name };
                Program.dc.RiskCategories.InsertOnSubmit(retVal_RiskCategory);
            }
            else
            {
                retVal_RiskCategory = Program.dc.RiskCategories.Where(a => a.RCid.Equals(data.Id)).First();

                if (data.Delete)
                    Program.dc.RiskCategories.DeleteOnSubmit(retVal_RiskCategory);
                else
                {
                    retVal_RiskCategory.Code = data.Code;
                    retVal_RiskCategory.Name = data.Name;
                }
            }

            Program.dc.SubmitChanges();
            data.Id = retVal_RiskCategory.RCid;
        }

        /// <summary>
        /// Same flow as UpdateProfession, on Countries keyed by COid.
        /// </summary>
        private static void UpdateCountry(RegisterData data)
        {
            tCountry retVal_Country = new tCountry();

            if (data.Id <= 0)
            {
                retVal_Country = new tCountry { Code = data.Code, Name = data.Name };
                Program.dc.Countries.InsertOnSubmit(retVal_Country);
            }
            else
            {
                retVal_Country = Program.dc.Countries.Where(a => a.COid.Equals(data.Id)).First();

                if (data.Delete)
                    Program.dc.Countries.DeleteOnSubmit(retVal_Country);
                else
                {
                    retVal_Country.Code = data.Code;
                    retVal_Country.Name = data.Name;
                }
            }

            Program.dc.SubmitChanges();
            data.Id = retVal_Country.COid;
        }

        /// <summary>
        /// Searches Program's Professions, Operations, RiskCategories or Countries collections
        /// rather than Program.dc; an Id with no match returns null, while an unknown type returns
        /// an empty RegisterData with Id 0.
        /// </summary>
        public static RegisterData ReadRegisterData(string registerType, long registerId)
        {
            switch (registerType)
            {
                case "Profession":
                    return Program.Professions.Select(a => new RegisterData
                    {
                        Code = a.Code,
                        Name = a.Name,
                        Id = a.PRid
                    }).FirstOrDefault(o => o.Id.Equals(registerId));
                case "Operation":
                    return Program.Operations.Select(a => new RegisterData
                    {
                        Code = a.Code,
                        Name = a.Name,
                        Id = a.Oid
                    }).FirstOrDefault(o => o.Id.Equals(registerId));
                case "Risk category":
                    return Program.RiskCategories.Select(a => new RegisterData
                    {
                        Code = a.Code,
                        Name = a.Name,
                        Id = a.RCid
                    }).FirstOrDefault(o => o.Id.Equals(registerId));
                case "Country":
                    return Program.Countries.Select(a => new RegisterData
                    {
                        Code = a.Code,
                        Name = a.Name,
                        Id = a.COid
                    }).FirstOrDefault(o => o.Id.Equals(registerId));
                default:
                    return new RegisterData();
            }
        }

        /// <summary>
        /// Calls the matching Program.Create...List with true for the type string; an unknown type
        /// does nothing.
        /// </summary>
        public static void FillRegisterData(string registerType)
        {
            switch (registerType)
            {
                case "Profession":
                    Program.CreateProfessionsList(true);
                    break;
                case "Operation":
                    Program.CreateOperationsList(true);
                    break;
                case "Risk category":
                    Program.CreateRiskCategoriesList(true);
                    break;
                case "Country":
                    Program.CreateCountriesList(true);
                    break;
                default:
                    break;
            }
        }

        public static IList<vDosimeterType4List> GetDosimeterTypes()
        {
            try
            {
                // The view is read with a NOLOCK table hint, so uncommitted rows may be seen;
                // sorting by Type runs in memory, and ToList reads every row before the finally
                // closes the connection.
                return Program.dc.ExecuteQuery<vDosimeterType4List>("SELECT * FROM vDosimeterTypes4List WITH (NOLOCK)").OrderBy(dt => dt.Type).ToList();
            }
            finally
            {
                Program.dc.Connection.Close();
            }
        }

        private static void VerifyDeleteItem(RegisterData data)
        {
            // Any client that FindByRegister returns for this type and Id blocks the delete; the
            // message shows data.Code, e.g. Code "X1" gives "Register [X1] is used! It can't be
            // deleted!".
            vClient retVal_vClient = ClientProcess.FindByRegister(data.RegisterType, data.Id);

            if (retVal_vClient != null)
                throw new BusinessException("Register [" + data.Code + "] is used! It can't be deleted!");
        }
    }
}
