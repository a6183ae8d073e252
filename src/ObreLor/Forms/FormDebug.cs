/*
 * Debug tools that work on the shared game specs held in Globals and write their results to disk.
 * The scramble handler consolidates and scrambles record space, saves a combined ROM image and
 * shows stage pointer values. The sound helpers fill slots in the GameSpec3S effect group. Each
 * one changes the group between BeginModifyData and ModifyDataComplete, and some then call
 * WriteData. Each helper dumps bytes to data1.dat in the working directory, and some then save the
 * combined ROM.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Records;
using ObreLor.Sound;

namespace ObreLor.Forms
{
    public partial class FormDebug : Form
    {
        public FormDebug()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Consolidates and scrambles the data areas of each listed game, saves the combined image
        /// to the matching folder, then shows five stage pointer values in hex. gameSpecArray and
        /// saveFolders are paired by index, so both must keep the same length and order.
        /// </summary>
        private void btnScrambleSave_Click(object sender, EventArgs e)
        {
            GameSpec[] gameSpecArray = new GameSpec[1] { Globals.GameSpec3S };
            string[] saveFolders = new string[1]
      {
        "C:\\Emulator\\Arcade\\cps3emulator\\roms\\sfiii3\\"
      };
            for (int index = 0; index < gameSpecArray.Length; ++index)
            {
                GameSpec gameSpec = gameSpecArray[index];
                RecordSpaceGroup programSpace = gameSpec.RecordMaster.ProgramSpace;
                RecordSpaceGroup userSpace = gameSpec.RecordMaster.UserSpace;
                // User space is consolidated per space first and then as a group, and program
                // space is scrambled after that. OperationComplete runs only once every space has
                // been changed.
                userSpace.ConsolidateEachSpace();
                userSpace.ConsolidateGroup();
                foreach (RecordSpace space in programSpace.SpaceList)
                    space.Scramble();
                RecordSpaceGroup.OperationComplete(gameSpec);
                // Saving comes after OperationComplete, so the written image holds the
                // consolidated and scrambled data.
                gameSpec.Data.SaveRomData(saveFolders[index], RomType.COMBINED, true);
                // Each box shows the 32-bit value at the first address of one stage pointer list,
                // read after the save, as eight uppercase hex digits; a value of 255 shows as
                // 000000FF.
                this.tb1.Text = gameSpec.Data.Get32(gameSpec.ParamStageSprite.StageTileDetailPoniters[0]).ToString("X8");
                this.tb2.Text = gameSpec.Data.Get32(gameSpec.ParamStageSprite.StageDetailPointers[0]).ToString("X8");
                this.tb3.Text = gameSpec.Data.Get32(gameSpec.ParamStageSprite.SurfacePerPlatformPointers[0]).ToString("X8");
                this.tb4.Text = gameSpec.Data.Get32(gameSpec.ParamStageSprite.PaletteRedirectPrimaryPointers[0]).ToString("X8");
                this.tb5.Text = gameSpec.Data.Get32(gameSpec.ParamStageSprite.PaletteRedirectSecondaryPointers[0]).ToString("X8");
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Transfer();
        }

        /// <summary>
        /// Takes effect 28 from the GameSpecNG group and gets ten objects from GetCopy(gameSpec3S),
        /// one for each of slots 0 to 9 of the GameSpec3S group, so no slot shares an object with
        /// another.
        /// </summary>
        private void Transfer()
        {
            GameSpec gameSpec3S = Globals.GameSpec3S;
            GameNG gameNg = Globals.GameSpecNG;
            SoundEffectGroup effectGroup = gameSpec3S.Sound.EffectMaster.EffectGroup;
            SoundEffect soundEffect = gameNg.Sound.EffectMaster.EffectGroup.GetEffectByIndex(28);
            List<SoundEffect> soundEffectList = new List<SoundEffect>();
            for (int index = 0; index < 10; ++index)
                soundEffectList.Add((SoundEffect)soundEffect.GetCopy(gameSpec3S));
            // All ten SetSoundEffect calls sit inside one BeginModifyData/ModifyDataComplete
            // bracket, and WriteData runs only after the bracket closes.
            effectGroup.BeginModifyData();
            effectGroup.SetSoundEffect(0, soundEffectList[0]);
            effectGroup.SetSoundEffect(1, soundEffectList[1]);
            effectGroup.SetSoundEffect(2, soundEffectList[2]);
            effectGroup.SetSoundEffect(3, soundEffectList[3]);
            effectGroup.SetSoundEffect(4, soundEffectList[4]);
            effectGroup.SetSoundEffect(5, soundEffectList[5]);
            effectGroup.SetSoundEffect(6, soundEffectList[6]);
            effectGroup.SetSoundEffect(7, soundEffectList[7]);
            effectGroup.SetSoundEffect(8, soundEffectList[8]);
            effectGroup.SetSoundEffect(9, soundEffectList[9]);
            effectGroup.ModifyDataComplete();
            effectGroup.WriteData();
            // The dump holds the source effect's bytes, not the rebuilt group's. FileMode.Create
            // overwrites any earlier data1.dat.
            BinaryWriter binaryWriter = new BinaryWriter((Stream)File.Open("data1.dat", FileMode.Create));
            binaryWriter.Write(soundEffect.GetData());
            binaryWriter.Close();
            gameSpec3S.Data.SaveRomData("C:\\Emulator\\Arcade\\cps3emulator\\roms\\sfiii3\\", RomType.COMBINED, true);
        }

        /// <summary>
        /// Works like Transfer, but its source is slot 0 of the GameSpec3S group itself, so slots 0
        /// to 9 all end up holding copies of that first effect. The dump holds the whole group's
        /// data.
        /// </summary>
        private void CopySoundEffect()
        {
            GameSpec gameSpec3S = Globals.GameSpec3S;
            GameSpec gameSpec2I = Globals.GameSpec2I;
            SoundEffectGroup effectGroup = gameSpec3S.Sound.EffectMaster.EffectGroup;
            SoundEffect soundEffect1 = effectGroup.GetEffectByIndex(0);
            List<SoundEffect> soundEffectList = new List<SoundEffect>();
            for (int index = 0; index < 10; ++index)
                soundEffectList.Add((SoundEffect)soundEffect1.GetCopy(gameSpec3S));
            byte[] data = soundEffect1.GetData();
            effectGroup.BeginModifyData();
            effectGroup.SetSoundEffect(0, soundEffectList[0]);
            effectGroup.SetSoundEffect(1, soundEffectList[1]);
            effectGroup.SetSoundEffect(2, soundEffectList[2]);
            effectGroup.SetSoundEffect(3, soundEffectList[3]);
            effectGroup.SetSoundEffect(4, soundEffectList[4]);
            effectGroup.SetSoundEffect(5, soundEffectList[5]);
            effectGroup.SetSoundEffect(6, soundEffectList[6]);
            effectGroup.SetSoundEffect(7, soundEffectList[7]);
            effectGroup.SetSoundEffect(8, soundEffectList[8]);
            effectGroup.SetSoundEffect(9, soundEffectList[9]);
            effectGroup.ModifyDataComplete();
            effectGroup.WriteData();
            BinaryWriter binaryWriter = new BinaryWriter((Stream)File.Open("data1.dat", FileMode.Create));
            binaryWriter.Write(effectGroup.GetData());
            binaryWriter.Close();
            gameSpec3S.Data.SaveRomData("C:\\Emulator\\Arcade\\cps3emulator\\roms\\sfiii3\\", RomType.COMBINED, true);
        }

        /// <summary>
        /// Builds a new effect from three 256-byte nodes, filled with 18, 52 and 86 in turn. It
        /// removes the child at index 0 and puts the effect in slot 0 of the GameSpec3S group. It
        /// calls no WriteData and saves no ROM, and only the new effect's bytes go to data1.dat.
        /// </summary>
        private void AddSoundEffect()
        {
            GameSpec gameSpec = Globals.GameSpec3S;
            SoundEffectGroup effectGroup = gameSpec.Sound.EffectMaster.EffectGroup;
            SoundEffect newEffect = new SoundEffect(gameSpec, false);
            // The one buffer is refilled before each node's SetData call, so each node is given
            // the buffer as it stands at that call.
            byte[] buffer = new byte[256];
            for (int index = 0; index < 256; ++index)
                buffer[index] = (byte)18;
            EffectNode node1 = new EffectNode(gameSpec);
            node1.SetData(buffer);
            for (int index = 0; index < 256; ++index)
                buffer[index] = (byte)52;
            EffectNode node2 = new EffectNode(gameSpec);
            node2.SetData(buffer);
            for (int index = 0; index < 256; ++index)
                buffer[index] = (byte)86;
            EffectNode node3 = new EffectNode(gameSpec);
            node3.SetData(buffer);
            newEffect.AddNode(node1);
            newEffect.AddNode(node2);
            newEffect.AddNode(node3);
            // The removal is bracketed by the effect's own BeginModifyData/ModifyDataComplete,
            // separate from the group's bracket that follows.
            newEffect.BeginModifyData();
            newEffect.RemoveChild(0);
            newEffect.ModifyDataComplete();
            effectGroup.BeginModifyData();
            effectGroup.SetSoundEffect(0, newEffect);
            effectGroup.ModifyDataComplete();
            BinaryWriter binaryWriter = new BinaryWriter((Stream)File.Open("data1.dat", FileMode.Create));
            binaryWriter.Write(newEffect.GetData());
            binaryWriter.Close();
        }

        private bool Replace()
        {
            return false;
        }

        /// <summary>
        /// Fills max bytes from addr with 174 and removes effects from the GameSpec3S group. It
        /// then writes the group data to data1.dat and the same filled block, read back with
        /// GetBlock, to data2.dat. It returns true on every path that completes.
        /// </summary>
        private bool DeleteAndConfirm()
        {
            GameSpec gameSpec3S = Globals.GameSpec3S;
            uint addr = 108589056;
            int max = 274283;
            gameSpec3S.Data.FillBlock(addr, max, (byte)174);
            SoundEffectGroup effectGroup = gameSpec3S.Sound.EffectMaster.EffectGroup;
            // The array is sized to the full child count before any removal, so every index the
            // loop visits fits and each removed effect stays at its old index.
            SoundEffect[] soundEffectArray = new SoundEffect[effectGroup.ChildCount];
            int size = effectGroup.Size;
            effectGroup.BeginModifyData();
            // The bound ChildCount - 100 is read on every pass. With 120 children it admits at
            // most indexes 0, 4, 8, 12 and 16, and fewer if the removals lower the count.
            for (int index = 0; index < effectGroup.ChildCount - 100; index += 4)
            {
                soundEffectArray[index] = effectGroup.GetEffectByIndex(index);
                effectGroup.RemoveChild(index);
            }
            effectGroup.ModifyDataComplete();
            effectGroup.WriteData();
            byte[] block = gameSpec3S.Data.GetBlock(addr, max);
            BinaryWriter binaryWriter1 = new BinaryWriter((Stream)File.Open("data1.dat", FileMode.Create));
            binaryWriter1.Write(effectGroup.GetData());
            binaryWriter1.Close();
            BinaryWriter binaryWriter2 = new BinaryWriter((Stream)File.Open("data2.dat", FileMode.Create));
            binaryWriter2.Write(block);
            binaryWriter2.Close();
            return true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }
    }
}
