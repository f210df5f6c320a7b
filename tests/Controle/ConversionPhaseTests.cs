/*
 * Writes a phase 2 DSN file for the dossier of a DossierDsn, converts it in place with
 * ConvertisseurPhaseDsn.ConvertirPhase2EnPhase1 over that dossier's metier access, then checks the
 * rewritten lines and the control message the conversion stored. The file is written and read back
 * in code page 1252, so the comparison is line by line on the same encoding.
 */
using System.IO;
using System.Linq;
using System.Text;
using SoltaZa.Metier;
using Tests.Metier;
using Xunit;

namespace Tests.Controle
{
    /// <summary>
    /// ConvertisseurPhaseDsn (no caller in the code) rewrites a phase 2 file in phase 1 with the phase 1
    /// controls of the common base (C_PAIE_DSN.SQL).
    /// </summary>
    public class ConversionPhaseTests
    {
        [Fact]
        public void UnFichierDePhase2EstReecritEnPhase1()
        {
            var d = new DossierDsn();
            // The file name starts with d.Base, and S20.G00.05.004 carries d.Janvier.NumOrdre; the
            // message about the dropped employee is later read back under d.Janvier.Id.
            string fichier = Path.Combine(Path.GetTempPath(), d.Base + "_p2.dsn");
            string[] phase2 =
            {
                "S10.G00.00.001,'LOGICIEL'", "S10.G00.00.004,'ESSAI'", "S10.G00.00.006,'P02V01'",
                "S20.G00.05.001,'01'", "S20.G00.05.004,'" + d.Janvier.NumOrdre + "'",
                "S21.G00.30.001,'2800175012345'", "S21.G00.30.002,'MARTIN'", "S21.G00.30.004,'HELENE'", "S21.G00.30.013,'03'",
                "S21.G00.40.001,'01032023'", "S21.G00.40.007,'70'", "S21.G00.40.008,'42'", "S21.G00.40.009,'C1'", "S21.G00.40.018,'200'",
                "S21.G00.71.002,'90000'", "S21.G00.50.001,'31012025'", "S21.G00.50.002,'2000.00'",
                "S21.G00.51.001,'01012025'", "S21.G00.51.002,'31012025'", "S21.G00.51.009,'01032023'", "S21.G00.51.010,'C1'", "S21.G00.51.011,'001'", "S21.G00.51.013,'2500.00'",
                "S21.G00.51.001,'01012025'", "S21.G00.51.002,'31012025'", "S21.G00.51.009,'01032023'", "S21.G00.51.010,'C1'", "S21.G00.51.011,'002'", "S21.G00.51.013,'2400.00'",
                // An employee whose contract has no health scheme (40.018 other than 200 or 300) is dropped.
                "S21.G00.30.001,'1850369123456'", "S21.G00.30.002,'DURAND'", "S21.G00.30.004,'PAUL'",
                "S21.G00.40.001,'02092024'", "S21.G00.40.009,'C2'", "S21.G00.40.018,'900'",
                "S90.G00.90.001,'36'", "S90.G00.90.002,'1'",
            };
            File.WriteAllLines(fichier, phase2, Encoding.GetEncoding(1252));

            ConvertisseurPhaseDsn.ConvertirPhase2EnPhase1(fichier, d.Acces.metier);

            // Expected rewrite, traced from the two lists: S10.G00.00.004 is dropped and 006
            // becomes PHASE1V1; 30.003 repeats 30.002; 30.013, 40.007 and 40.008 are recoded; the
            // two 51 blocks of rubric 001 (2500.00) and 002 (2400.00) merge into one block with
            // 005, 007 and zeroed 003 and 008, losing 009 to 011; 71.002 moves after them as
            // 71.001; DURAND's lines go; and S90.G00.90.001 becomes 25, the number of lines
            // written.
            Assert.Equal(new[]
            {
                "S10.G00.00.001,'LOGICIEL'", "S10.G00.00.006,'PHASE1V1'",
                "S20.G00.05.001,'01'", "S20.G00.05.004,'" + d.Janvier.NumOrdre + "'",
                "S21.G00.30.001,'2800175012345'", "S21.G00.30.002,'MARTIN'", "S21.G00.30.003,'MARTIN'", "S21.G00.30.004,'HELENE'", "S21.G00.30.013,'99'",
                "S21.G00.40.001,'01032023'", "S21.G00.40.007,'02'", "S21.G00.40.008,'21'", "S21.G00.40.009,'C1'", "S21.G00.40.018,'200'",
                "S21.G00.50.001,'31012025'", "S21.G00.50.002,'2000.00'",
                "S21.G00.51.001,'01012025'", "S21.G00.51.002,'31012025'", "S21.G00.51.003,'0.00'", "S21.G00.51.005,'2500.00'", "S21.G00.51.007,'2400.00'", "S21.G00.51.008,'0.00'",
                "S21.G00.71.001,'90000'",
                "S90.G00.90.001,'25'", "S90.G00.90.002,'1'",
            }, File.ReadAllLines(fichier, Encoding.GetEncoding(1252)));
            // Loads the control results of the January DSN before
            // RecupResultatCtrlsParDsnIdParIndex reads the first one by position.
            d.Acces.RecupResultatCtrlsParDsnId(d.Janvier.Id);
            Assert.Equal("le salarié DURAND PAUL sera supprimer", d.Acces.RecupResultatCtrlsParDsnIdParIndex(0).Msg);
        }
    }
}
