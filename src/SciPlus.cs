/*
 * Keeps an in-memory list of CompetizioneSciPlus entries keyed by season, MID and ScheduleID.
 * Callers can add, look up, count, remove and annotate them. AddCompetizione first removes an
 * entry with the same season, MID and ScheduleID. It then appends the new entry, resets its IDGara
 * and Progressivo to 0 and stamps its season. SetGaraDetails later fills in those two values for a
 * matching entry. Lookups by index work on the subset that matches season and MID, in list order,
 * so adds, removals and Sort decide which entry an index picks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SDKComDALNERIA
{
    [GuidAttribute("7884998B-0504-4CBE-9FF9-6BBAA9776189"), ClassInterfaceAttribute(ClassInterfaceType.None), ProgId("SDKComDALNERIA.SciPlus"), ComVisible(true)]
    public class SciPlus : ISciPlus
    {
        #region Variabili private

        private List<CompetizioneSciPlus> listaCompetizioni { get; set; }

        #endregion

      #region Costruttori

        public SciPlus()
        {
            this.listaCompetizioni = new List<CompetizioneSciPlus>();
        }

        #endregion

      #region Metodi
        /// <summary>
        /// Uses the default comparer of CompetizioneSciPlus and changes which entry GetCompetizione
        /// returns for a given index.
        /// </summary>
        public void Sort()
        {
            this.listaCompetizioni.Sort();
        }

        [DispId(14)]
        public int CompetizioniCount(int Stagione, int MID)
        {
            return this.listaCompetizioni.FindAll(delegate(CompetizioneSciPlus c)
                {
                    return (c.IDStagione == Stagione && c.MID == MID);
                }).Count;
        }

        /// <summary>
        /// Index is a position within the filtered subset, not the whole list. For example, with
        /// three matches, Index 2 returns the third match, and Index 3 or -1 returns null.
        /// </summary>
        [DispId(15)]
        public CompetizioneSciPlus GetCompetizione(int Stagione, int IdCompetizione, int Index)
        {
            List<CompetizioneSciPlus> listaCompetizioniSciPlus = this.listaCompetizioni.FindAll(delegate(CompetizioneSciPlus c)
            {
                return (c.IDStagione == Stagione && c.MID == IdCompetizione);
            });
            if (Index > -1 && Index < listaCompetizioniSciPlus.Count)
            {
                return listaCompetizioniSciPlus[Index];
            }
            else
            {
                return null;
            }
        }

        [DispId(16)]
        public void RemoveCompetizione(int Stagione, int IdCompetizione)
        {
            List<int> indexes = new List<int>();

            for (int j = 0; j < this.listaCompetizioni.Count; j++)
            {
                if (this.listaCompetizioni[j].IDStagione == Stagione && this.listaCompetizioni[j].MID == IdCompetizione)
                    indexes.Add(j);
            }

            // Removing from the highest index down keeps the stored indexes valid. Removing upward
            // would shift the later entries and remove the wrong ones.
            for (int i = indexes.Count - 1; i >= 0; i--)
            {
                this.listaCompetizioni[indexes[i]] = null;
                this.listaCompetizioni.RemoveAt(indexes[i]);
            }

            indexes.Clear();
            indexes = null;
        }

        public void RemoveCompetizioneGara(int Stagione, int IdCompetizione, int ScheduleID)
        {
            int index = -1;
            for (int i = 0; i < this.listaCompetizioni.Count; i++)
            {
                // Only the first match is removed. AddCompetizione calls this before every append
                // so that the same season, MID and ScheduleID combination is not added twice.
                if (this.listaCompetizioni[i].IDStagione == Stagione && this.listaCompetizioni[i].MID == IdCompetizione && this.listaCompetizioni[i].ScheduleID == ScheduleID)
                {
                    index = i;
                    break;
                }
            }

            if (index > -1)
            {
                this.listaCompetizioni[index] = null;
                this.listaCompetizioni.RemoveAt(index);
            }
        }

        public void ClearAllCompetizioni()
        {
            this.listaCompetizioni.Clear();
            this.listaCompetizioni = null;
            this.listaCompetizioni = new List<CompetizioneSciPlus>();
        }

        public void AddCompetizione(CompetizioneSciPlus Competizione, int Stagione)
        {
            if (this.listaCompetizioni == null)
            {
                this.listaCompetizioni = new List<CompetizioneSciPlus>();
            }

            // Matching uses the Stagione argument rather than the entry's own IDStagione, which is
            // overwritten below. A null Competizione throws NullReferenceException here, before
            // anything is added.
            RemoveCompetizioneGara(Stagione, Competizione.MID, Competizione.ScheduleID);
            this.listaCompetizioni.Add(Competizione);
            // The new entry is the last one in the list, so Count - 1 addresses it.
            this.listaCompetizioni[this.listaCompetizioni.Count - 1].IDGara = 0;
            this.listaCompetizioni[this.listaCompetizioni.Count - 1].Progressivo = 0;
            this.listaCompetizioni[this.listaCompetizioni.Count - 1].IDStagione = Stagione;
        }

        public void SetGaraDetails(int Stagione, int IdCompetizione, int ScheduleID, int IDGara, int Progressivo)
        {
            int idx = this.listaCompetizioni.FindIndex(delegate(CompetizioneSciPlus c)
            {
                return (c.IDStagione == Stagione && c.MID == IdCompetizione && c.ScheduleID == ScheduleID);
            });

            if (idx > -1)
            {
                this.listaCompetizioni[idx].IDGara = IDGara;
                this.listaCompetizioni[idx].Progressivo = Progressivo;
            }
        }

        #endregion
    }
}
