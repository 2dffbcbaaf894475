using System;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class GameSave
    {
        public string code = "";
        public string name = "";
        public string side = "none";
        public string publisher = "";
        public string region = "";
        public bool CRC = true;
        public N64Tools n64ToolLink;
        public memManager memMGRlink;
        public int pages;
        public Button _btn;
        public string origin;
        public int StartPage;
        public int savesFoundInNote;
        public bool blankData;

        public byte[] data;

        public GameSave()
        {

        }
        public void Dispose()
        {
            memMGRlink.Group.Controls.Remove(this._btn);
            this._btn.Dispose();
            int block = 0;
            int noteSaveLoc = 0;
            int j;
            for (j = (StartPage >> 8) * 2; j >= 10 && j < 256; j = block * 2)
            {
                // Each page-table entry is a big-endian 16-bit number of the chain's next page, two
                // bytes per entry from offset 10 up to 256. The walk starts at the save's own entry
                // (its start page) and follows the chain; the end marker 1 (or any entry outside the
                // data pages) stops it.
                block = memMGRlink.MemoryCard[1].data[j] << 8 | memMGRlink.MemoryCard[1].data[j + 1];

                // Writing 0x0003 marks the entry as a free page; the duplicate table at offset
                // 256 gets the same value so both copies stay equal.
                memMGRlink.MemoryCard[1].data[j] = 0x00;       // FREE POINTERS
                memMGRlink.MemoryCard[1].data[j + 1] = 0x3;

                memMGRlink.MemoryCard[1].data[256 + j] = 0x00;    //Dup
                memMGRlink.MemoryCard[1].data[256 + j + 1] = 0x3;
            }

            // The checksum is the low byte of the sum of every byte from offset 10 to 255; the
            // duplicate table takes the same value at 257.
            memMGRlink.MemoryCard[1].data[1] = (byte)calSumForInode(memMGRlink.MemoryCard[1].data);      // Checksum
            memMGRlink.MemoryCard[1].data[257] = (byte)calSumForInode(memMGRlink.MemoryCard[1].data);    //dup

            // block only ends at 1 when an end marker was reached, so any other value means the
            // chain was not found or was not closed.
            if (block != 1)
            {
                MessageBox.Show("Error: Unable to remove game save from I-Node");
            }

            int CodeStringLocationCount = 0;
            for (int i = 0; i < 512; i++)
            {
                // Characters are matched one at a time against the six-character game code, and a
                // mismatch starts the match over, so the six must follow one another; the note
                // entry is taken to start five bytes before the last matching byte.
                if (Convert.ToChar(memMGRlink.MemoryCard[2].data[i]) == this.code[CodeStringLocationCount])
                {
                    noteSaveLoc = i - 5;
                    CodeStringLocationCount++;
                }
                else CodeStringLocationCount = Convert.ToChar(memMGRlink.MemoryCard[2].data[i]) == this.code[0] ? 1 : 0;
                if (CodeStringLocationCount == 6)
                {
                    // A note entry is 32 bytes long and is cleared to zero, which CopyTo later
                    // treats as a free slot.
                    i = noteSaveLoc;
                    for(; i<noteSaveLoc+32; i++)
                    { memMGRlink.MemoryCard[2].data[i] = 0x00; }
                    break;
                }
            }
            if (CodeStringLocationCount == 0)
            {
                MessageBox.Show("Error: Unable to remove game save from Note");
            }



            //Remove Data From Save Data Container
            for (int i = StartPage; i < StartPage + (this.pages * 256); i++)
            {
                // Pages are 256 bytes each, so a save of 3 pages clears 768 bytes of its own data
                // buffer.
                this.data[i - StartPage] = 0x00;
            }
        }
        public void wipe()
        {
            // The ID page (StartPage 0) is kept. Both copies of the index (StartPage 0x100) get
            // the free-page pattern 0x0003 from entry 5 on, zero entries 0–4 and their checksum at
            // 1 and 257; the notes are cleared to zero.
            if (StartPage == 0) return;
            for (int i = 0; i < this.data.Length - 1; i += 2)
            {
                this.data[i] = 0x00;
                this.data[i + 1] = (byte)(StartPage == 0x100 && i % 256 >= 10 ? 0x03 : 0x00);
            }
            if (StartPage == 0x100) this.data[1] = this.data[257] = (byte)calSumForInode(this.data);
        }
        public void addContextMenu()
        {
            string direction = memMGRlink.Side == "left" ? "--->" : "<---";
            ContextMenu buttonContextMenu;
            buttonContextMenu = new System.Windows.Forms.ContextMenu();
            buttonContextMenu.MenuItems.Add("Reload", new EventHandler(Reload));
            // Copy and Delete are offered only for saves whose CRC holds and whose data lies past
            // the card header pages.
            if (CRC && StartPage > 1177)
            {
                buttonContextMenu.MenuItems.Add("Copy To " + direction, new EventHandler(CopyTo));
                buttonContextMenu.MenuItems.Add("Delete", new EventHandler(Delete));
            }
            this._btn.ContextMenu = buttonContextMenu;
        }
        public void formatNames()
        {
            // formatNames needs a code of at least six characters, since it reads the region at
            // index 3 and the publisher at indices 4–5.
            if(this.code.Length < 1) { return; }
            this.name = this._btn.Text;
            this.region = n64ToolLink.N64RegionCode(this.code.Substring(3, 1));
            this.publisher = n64ToolLink.N64PublisherCode(this.code.Substring(4, 2));
            this.code = this.code.Substring(0, 6);
        }
        public void click(object sender, EventArgs e)
        {
            if (this.side == "left") { memMGRlink.changeGroup("left"); }
            else { memMGRlink.changeGroup("right"); }
            string txt = this._btn.Text;
            // These three entries are card structures rather than saves, so they carry no code,
            // title, region or publisher to show.
            if (txt != "Serial and Card Data" && txt != "I-NODE" && txt != "NOTES")
            {
                memMGRlink.Code.Text = this.code;
                memMGRlink.Title.Text = this.name;
                memMGRlink.Country.Text = this.region;
                memMGRlink.Publisher.Text = this.publisher;
            }
        }
        public GameSave getGameSaveClass()
        {
            return new GameSave();
        }
        private void CopyTo(object sender, EventArgs e)
        {
            if(memMGRlink.IsAttachedSourceVisible())
            { MessageBox.Show("Second source needs to be attached!"); return;}
            int error = 0;

            memMGRlink.changeGroup(this.side);
            // These are references, not copies, to the source card's header, page table and notes,
            // taken before switching to the target group.
            byte[] copyDataZero = memMGRlink.MemoryCard[0].data;
            byte[] copyDataOne = memMGRlink.MemoryCard[1].data;
            byte[] copyDataTwo = memMGRlink.MemoryCard[2].data;

            memMGRlink.changeGroup(this.side == "left" ? "right" : "left");

            if (memMGRlink.MemoryCard.Count == 0)
            {
                n64ToolLink.makeEmptyCard(this.side == "left" ? "right" : "left");
            }

            // MemoryCard holds three structure entries ahead of the saves, so the button position
            // moves down one block for each existing save.
            memMGRlink.gameSaveLinePosition += (((memMGRlink.MemoryCard.Count)-3) * memMGRlink._Block_height);    //Setup Save Buttons

            // Snapshots of the target's three structures, restored unchanged if any error is
            // flagged below.
            byte[] bakupZero = (byte[])memMGRlink.MemoryCard[0].data.Clone();
            byte[] bakupOne = (byte[])memMGRlink.MemoryCard[1].data.Clone();
            byte[] bakupTwo = (byte[])memMGRlink.MemoryCard[2].data.Clone();

            if (memMGRlink.MemoryCard[0].blankData)
            {
                for (int i = 0; i < 256; i++)
                {
                    memMGRlink.MemoryCard[0].data[i] = copyDataZero[i];
                }
                memMGRlink.MemoryCard[0].blankData = false;
            }


            int j = 10;
            int allocated = 0;
            int copyPageNumber = 0;
            int duplicateInodePointer = 256;
            // The first ten bytes of both page tables are zeroed; the checksum below covers
            // entries 10–255.
            for (int i = 0; i < 10; i++)
            {
                memMGRlink.MemoryCard[1].data[i] = 0;
                memMGRlink.MemoryCard[1].data[i + duplicateInodePointer] = 0;
            }
            for (; j < 256; j = j + 2)
            {
                int indValue = (memMGRlink.MemoryCard[1].data[j + 1] | memMGRlink.MemoryCard[1].data[j] << 8);
                if (allocated == 0)
                {
                    // The first free entry (0x0003), or any entry on a blank card, receives the
                    // new chain, which starts at that entry's own page (entry j / 2).
                    if (memMGRlink.MemoryCard[1].blankData || indValue == 3)
                    {
                        int page = j / 2;
                        copyPageNumber = page;
                        page++; //Start on first save
                        if (memMGRlink.MemoryCard[1].blankData)          //If the card is empty
                        {
                            // On a blank card the chain starts at page 6.
                            copyPageNumber = page = 6;
                        }

                        // A save of N pages links each page to the next free one (0x0003) and
                        // ends with 0x0001; allocated counts the pages taken.
                        int h = j;
                        allocated = 1;
                        while (allocated < this.pages && page < 128)
                        {
                            if ((memMGRlink.MemoryCard[1].data[page * 2 + 1] | memMGRlink.MemoryCard[1].data[page * 2] << 8) != 3) { page++; continue; }
                            memMGRlink.MemoryCard[1].data[h + 1] = (byte)(page);
                            memMGRlink.MemoryCard[1].data[h] = (byte)(page >> 8);

                            memMGRlink.MemoryCard[1].data[duplicateInodePointer + (h) + 1] = (byte)(page);       //dup
                            memMGRlink.MemoryCard[1].data[duplicateInodePointer + (h)] = (byte)(page >> 8);      //dup

                            h = page * 2;
                            page++;
                            allocated++;

                        }
                        memMGRlink.MemoryCard[1].data[h + 1] = 0x01;        //Firs End
                        memMGRlink.MemoryCard[1].data[h] = 0x00;
                        memMGRlink.MemoryCard[1].data[duplicateInodePointer + h + 1] = 0x01;//dup
                        memMGRlink.MemoryCard[1].data[duplicateInodePointer + h] = 0x00;    //dup
                    }
                }
            }
            memMGRlink.MemoryCard[1].blankData = false;

            byte checksum = (byte)calSumForInode(memMGRlink.MemoryCard[1].data);
            memMGRlink.MemoryCard[1].data[1] = checksum;
            memMGRlink.MemoryCard[1].data[duplicateInodePointer + 1] = checksum;
            // Fewer free pages than the save needs (none at all on a full card) means overflow.
            if(allocated < this.pages)        // over flow
            {
                error = 2;
            }

            int locationOfSourceNote = -1;
            if (memMGRlink.MemoryCard[2].blankData)
            {
                locationOfSourceNote = 0;
                copyPageNumber = 5;
                memMGRlink.MemoryCard[2].blankData = false;
            }
            for (int i = 0; i < 512; i = i + 32)
            {
                // The source note is found by comparing the first six bytes of each 32-byte entry
                // with the game code.
                if (Convert.ToChar(copyDataTwo[i]) == this.code[0] && Convert.ToChar(copyDataTwo[i + 1]) == this.code[1] && Convert.ToChar(copyDataTwo[i + 2]) == this.code[2]
                && Convert.ToChar(copyDataTwo[i + 3]) == this.code[3] && Convert.ToChar(copyDataTwo[i + 4]) == this.code[4] && Convert.ToChar(copyDataTwo[i + 5]) == this.code[5])
                {
                    locationOfSourceNote = i;
                    break;
                }
            }

            if (locationOfSourceNote == -1)
            {
                error = 3;
            }
            else
            {
                int i = 0;
                for (; i < 512; i = i + 32)
                {
                    // The first note slot beginning with zero is free; it receives the copied
                    // 32-byte note.
                    if (memMGRlink.MemoryCard[2].data[i] == 0x00)
                    {
                        for (int j2 = 0; j2 < 32; j2++)
                        {
                            memMGRlink.MemoryCard[2].data[i + j2] = copyDataTwo[(locationOfSourceNote) + j2];
                        }
                        // Bytes 6–7 of the note hold the save's starting page, high byte first.
                        memMGRlink.MemoryCard[2].data[i + 7] = (byte)copyPageNumber;
                        memMGRlink.MemoryCard[2].data[i + 6] = (byte)(copyPageNumber << 8);
                        break;
                    }
                }

                if (i == 512)
                {
                    error = 4;
                }
            }

            // On any error the target card's three structures revert to the snapshots and no data
            // is loaded; the button position and the group return to the source side's, as after
            // a copy.
            if (error > 0)
            {
                MessageBox.Show("Error: " + error.ToString() + " while coping data.");
                memMGRlink.MemoryCard[0].data = bakupZero;
                memMGRlink.MemoryCard[1].data = bakupOne;
                memMGRlink.MemoryCard[2].data = bakupTwo;
                memMGRlink.gameSaveLinePosition = (memMGRlink.Group.Top - 90);
                memMGRlink.changeGroup(this.side);
                return;
            }

            // The new save starts at the page its note names.
            n64ToolLink.getN64Data("fullLoadedData", copyPageNumber * 256, pages, this._btn.Text, this.code, null, this.data);
            memMGRlink.gameSaveLinePosition = (memMGRlink.Group.Top - 90);    //Setup Save Buttons
            memMGRlink.changeGroup(this.side);
        }

        private int calSumForInode(byte[] data)
        {
            int checksum = 0;
            for (int j = 10; j < 256; j = j + 2)
            {
                checksum += data[j];
                checksum += data[j + 1];
            }
            return checksum;
        }

        private void Delete(object sender, EventArgs e)
        {
            if (this.side == "left") { memMGRlink.MemoryCard = memMGRlink.MemoryCard1; }
            else { memMGRlink.MemoryCard = memMGRlink.MemoryCard2; }

            // Entries 0–2 are card structures, so fewer than five entries means only one save
            // remains.
            if (memMGRlink.MemoryCard.Count < 5)
            {
                MessageBox.Show("You can not delete the remaining Save, if you want to erase the card, use the format button.");
                return;
            }
            int locationOfMatch = 0;
            // Buttons after the matched save move up one block height to fill the gap left by the
            // deleted button.
            for (int i = 3; i < memMGRlink.MemoryCard.Count; i++)
            {
                if (memMGRlink.MemoryCard[i].code == this.code)
                {
                    locationOfMatch = i;
                }
                else
                {
                    if (locationOfMatch != 0) { 
                        if(i > 2)
                        {
                            memMGRlink.MemoryCard[i]._btn.Top -= memMGRlink._Block_height;
                        }
                    }
                }
            }
            memMGRlink.MemoryCard[(locationOfMatch)].Dispose();
            memMGRlink.MemoryCard.RemoveAt(locationOfMatch);
        }
        private void Reload(object sender, EventArgs e)
        {
            memMGRlink.changeGroup(this.side);
            n64ToolLink.getN64Data(this.origin, 0, this.pages, this._btn.Text, this.code, this, null);
        }
        }

    }
