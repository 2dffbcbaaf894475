using System;



using System.Collections.Generic;



using System.Windows.Forms;


using Microsoft.DirectX.DirectInput;

using System.Runtime.InteropServices;

using System.IO;
using System.Linq;



namespace ZALRANIX{
	/// <summary>
	/// Holds one record per attached controller for the recovery menu. The name is the VID/PID type
	/// string, and the id is the DirectInput joystick id plus one.
	/// </summary>
	public class devices_st{

		public int id;

		public string name;

		public bool alreNia;

		public bool bb15;

		public bool nswitch;

		public bool unknown;

		public bool updater;

		public bool fourplayfix;

	}

	

    /// <summary>
    /// Holds up to four port devices in fixed slots by product ID: 0D04 goes to device1, on through
    /// 0D07 to device4.
    /// </summary>
    public sealed class DirectInputWrapper

    {

		//if BlisSTer mode found with one controller, make sure the name is .1, if player 2 exsists use player 2's attributes

        private static Microsoft.DirectX.DirectInput.Device device1;

        private static Microsoft.DirectX.DirectInput.Device device2;

        private static Microsoft.DirectX.DirectInput.Device device3;

        private static Microsoft.DirectX.DirectInput.Device device4;

		/// <summary>
		/// Initialize returns this array to report state to the caller. A port number means that
		/// port is active, and -1 or 100 are signals described where they are set.
		/// </summary>
		private static int[] fourPlayCheck = new int[4];

		/// <summary>
		/// This is the next free slot in fourPlayCheck. It is advanced once per API device set up,
		/// and each Initialize starts it and a fresh fourPlayCheck over.
		/// </summary>
		private static int nextSlot = 0;

		static Form1 f;

		

        void TimeLoop(object sender, System.EventArgs e)

        {

        }

		

		public static Microsoft.DirectX.DirectInput.DeviceList getNumberofDevices(){

			return Manager.GetDevices(DeviceClass.GameController, EnumDevicesFlags.AttachedOnly);

		}

		 

		//setup

        public static int[] Initialize(System.Windows.Forms.Control Parent)

        {

			

			//BlisSTer config

			bool runBlisSTerCheck = false;

			// ReadAllLines throws if APITOOL.cfg is missing from the working directory.
			string[] readText = System.IO.File.ReadAllLines("APITOOL.cfg");

			for (int x=0; x<readText.Count();x++){

				//split line at , add value to 2d space

				//text to left of comma

				if(readText[x].IndexOf(",") < 0){continue;}

				// The SkipCheckForZalroViaTer line decides the flag and ends the reading: a value of
				// "1" clears it, any other value sets it. Any other key line before it sets it (a line
				// without a comma is skipped). The shared-ID prompt below runs only when the flag is true.
				if(readText[x].Split(',')[0] == "SkipCheckForZalroViaTer"){if(readText[x].Split(',')[1] == "1"){runBlisSTerCheck = false;}else{runBlisSTerCheck = true;}break;}

				else{runBlisSTerCheck=true;}

			}

			

			

			bool devNOAPIFound = false;

			int DevicesFound = 0;

			List<devices_st> devList = new List<devices_st>();

			f = (Form1)Parent;

			About frmnew = new About();

			// Reads a version string from fixed positions in the About text box. The text must be
			// at least 40 characters long.
			f.Log("DX init - version "+frmnew.textBox1.Text.Substring(30,10) );

			

			// Earlier devices are released first so that Exclusive access can be taken again
			// below.
			if(device1!=null){f.Log("Device 1 clear");device1.Dispose();device1=null;}

			f.Log("Device 1 ok");

			if(device2!=null){f.Log("Device 2 clear");device2.Dispose();device2=null;}

			f.Log("Device 2 ok");

			if(device3!=null){f.Log("Device 3 clear");device3.Dispose();device3=null;}

			f.Log("Device 3 ok");

			if(device4!=null){f.Log("Device 4 clear");device4.Dispose();device4=null;}

			f.Log("Device 4 ok");

			nextSlot = 0; fourPlayCheck = new int[4];

			

			f.Log("Looking for devices.  ");



			//enumerate attached devices

			foreach (DeviceInstance di in Manager.GetDevices(DeviceClass.GameController, EnumDevicesFlags.AttachedOnly))

            {

				//check if BB api devices, and if so put into device 1/2/3/4

				f.Log("Next Device.");

				Device newDevice = new Device(di.InstanceGuid);

				

				f.Log("DX: device found :"+newDevice.Properties.TypeName);

				// TypeName has the form VID_xxxx&PID_yyyy, so characters 4..7 are the vendor ID.
				// Any other vendor gets a warning but is still listed.
				if(newDevice.Properties.TypeName.Substring(4, 4) != "16D0" && newDevice.Properties.TypeName.Substring(4, 4) != "20D6" ){f.Log("DX: Error not a LansaVio product, may cause issue");MessageBox.Show("The API found a controller but it is not a LansaVio product. It may not run well with this device attached. Device ID: "+newDevice.Properties.TypeName);}

				

				devices_st newDev =  new devices_st();

				newDev.alreNia=false;

				newDev.id = newDevice.Properties.JoystickId+1;

				f.Log("DX: "+ newDevice.Properties.TypeName+"  "+(newDevice.Properties.JoystickId+1)+"  "+newDevice.Properties.ProductName+" detected");

				

				//check API devices

				if(newDevice.Properties.TypeName == "VID_16D0&PID_0D04"){

					DevicesFound++;

					// The count is raised before the check, so the fifth API device ends the
					// program.
					if(DevicesFound>4){f.Log("DX: Error  too many devices");MessageBox.Show("The API found "+DevicesFound+" devices attached to the system. It can only support 4. Application will now exit.");Environment.Exit(1);}

					InitializeDevice(Parent, newDevice);newDev.alreNia =true;

					// Only the first device with this product ID fills the slot. A duplicate is
					// still counted and set up but not kept: it is disposed below, as is every
					// device that is not an API port.
					if(device1 == null &&newDevice.Properties.TypeName == "VID_16D0&PID_0D04"){device1=newDevice;f.Log("DX: device 1 added");}

				}

				else if(newDevice.Properties.TypeName == "VID_16D0&PID_0D05"){

					DevicesFound++;

					if(DevicesFound>4){f.Log("DX: Error  too many devices");MessageBox.Show("The API found "+DevicesFound+" devices attached to the system. It can only support 4. Application will now exit.");Environment.Exit(1);}

					InitializeDevice(Parent, newDevice);newDev.alreNia =true;

					if(device2 == null &&newDevice.Properties.TypeName == "VID_16D0&PID_0D05"){device2=newDevice;f.Log("DX: device 2 added");}

				}

				

				else if(newDevice.Properties.TypeName == "VID_16D0&PID_0D06"){

					DevicesFound++;

					if(DevicesFound>4){f.Log("DX: Error  too many devices");MessageBox.Show("The API found "+DevicesFound+" devices attached to the system. It can only support 4. Application will now exit.");Environment.Exit(1);}

					InitializeDevice(Parent, newDevice);newDev.alreNia =true;

					if(device3 == null && newDevice.Properties.TypeName == "VID_16D0&PID_0D06"){device3=newDevice;f.Log("DX: device 3 added");}

				}	

				

				else if(newDevice.Properties.TypeName == "VID_16D0&PID_0D07"){

					DevicesFound++;

					if(DevicesFound>4){f.Log("DX: Error  too many devices");MessageBox.Show("The API found "+DevicesFound+" devices attached to the system. It can only support 4. Application will now exit.");Environment.Exit(1);}

					InitializeDevice(Parent, newDevice);newDev.alreNia =true;

					if(device4 == null && newDevice.Properties.TypeName == "VID_16D0&PID_0D07"){device4=newDevice; f.Log("DX: device 4 added");}

				}

				//check non-API devices

				else if(newDevice.Properties.TypeName == "VID_16D0&PID_0A60"){newDev.bb15 = true;}

				else if (newDevice.Properties.TypeName == "VID_20D6&PID_A710"){newDev.nswitch = true;}

				else if(newDevice.Properties.TypeName == "VID_16D0&PID_0A61" || //RECOVERY LIST

					newDevice.Properties.TypeName == "VID_16D0&PID_0A62" ||

					newDevice.Properties.TypeName == "VID_16D0&PID_0A63" ||

					newDevice.Properties.TypeName == "VID_16D0&PID_0A64"){newDev.fourplayfix = true;}

				else {newDev.unknown = true;}

				
				//device currently connected, as far as the name goes...

				newDev.name = newDevice.Properties.TypeName;

				// Any non-API entry, whether recovery, other product or unknown, sends the run
				// into the recovery branch below.
				if(!newDev.alreNia){devNOAPIFound = true;}

				devList.Add(newDev);

				if(newDevice != device1 && newDevice != device2 && newDevice != device3 && newDevice != device4){newDevice.Dispose();}

            }

			f.Log("Finished Devices.");



			//if devNOAPIFound flag is true, show them the recovery list 

			if(devNOAPIFound){

				f.Log("NoAPI_flag.");

				//there is a edge case that a user may have a 4 player, but some or all of the boards have not be flashed yet.

				//if dev count is > 0 they may want to cancel the recovery scrren and re-run the ui, if edge case is true

				if(DevicesFound > 0){f.Log("Extra devices found. ");
					if(MessageBox.Show("The API found extra devices attached. If these are un-flashed LansaVio ports, run recovery, otherwise continue. Run recovery?",
						"Alert!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No){
							// On No, the array is returned with whatever port numbers
							// InitializeDevice already stored.
							return fourPlayCheck;
						}
						else{f.Log("Running Recovery. ");}
				}

				//if this code is reached there is no workaround.

					f.Log("One or more ports are not API ready, load update menu...");

					// All four slots set to -1 tell the caller that recovery was chosen and no
					// port is usable.
					fourPlayCheck[0]=-1; fourPlayCheck[1]=-1; fourPlayCheck[2]=-1;fourPlayCheck[3]=-1;

					new recoverMenu(devList, Parent).Show();

					return fourPlayCheck;

			}

			f.Log("APIFound: "+DevicesFound);

			// This is reached only when every attached controller is an API port, so zero means
			// nothing usable was attached.
			if(DevicesFound == 0){MessageBox.Show("The API could not find any LansaVio products, will now exit.");System.Environment.Exit(1);}

			//if detected first controller is ..1 and 2 controllers exsist, your running blister mode, or have 2 devices to the 

			//same ID. w need to prompt them for an option 

			if(device1 != null && device1.Properties.ProductName.Contains(".") && runBlisSTerCheck && DevicesFound == 2 && device1.Properties.ProductName.Split('.')[1] == "1" && device2 == null)

			{

				f.Log("BlisSTer mode found...");

				if(MessageBox.Show("This configuration is typically for BlisSTer setups or you have 2 Gamer-Pro's attached. "+

					"In either case, the API tool will not run correctly with duplicated ID's. Rename your ports for individuals ID's? No, to leave as-is. ",

				"Alert!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes){

					f.Log("running Player ID renamer...");

					// Slot 3 set to 100 signals the caller to run the player ID renamer.
					fourPlayCheck[3] = 100;

					return fourPlayCheck;

				}

				else{

					// Slots 0 and 1 set to 100 signal the caller that the shared-ID setup is left
					// as-is.
					fourPlayCheck[0] =fourPlayCheck[1] =  100;

					return fourPlayCheck;

				}

			}

			else{f.Log("API check complete.");return fourPlayCheck;}

        }

		private static bool InitializeDevice(System.Windows.Forms.Control Parent, Microsoft.DirectX.DirectInput.Device Dev)

        {

            // Setup stops early on a null device so that no port slot or panel is touched.
            if (Dev == null) return false;

            Dev.SetDataFormat(DeviceDataFormat.Joystick);

			

			if(Dev.Properties.TypeName == "VID_16D0&PID_0D04"){

				// Slots are filled in detection order, so fourPlayCheck[nextSlot] holds the port
				// number (1..4) of the n-th API device found, not the port's own slot.
				fourPlayCheck[nextSlot]=1;

				// The panel is found by name anywhere under Parent. FirstOrDefault returns null if
				// no control with that name exists.
				Parent.Controls.Find("fpgb1",true).FirstOrDefault().Enabled = true;//this was the line requred to enable the but at start up 

				nextSlot++;

			}

			else if(Dev.Properties.TypeName == "VID_16D0&PID_0D05"){

				fourPlayCheck[nextSlot]=2;

				Parent.Controls.Find("fpgb2",true).FirstOrDefault().Enabled = true;

				nextSlot++;

			}

			else if(Dev.Properties.TypeName == "VID_16D0&PID_0D06"){

				fourPlayCheck[nextSlot]=3;

				Parent.Controls.Find("fpgb3",true).FirstOrDefault().Enabled = true;

				nextSlot++;

			}

			else if(Dev.Properties.TypeName == "VID_16D0&PID_0D07"){

				fourPlayCheck[nextSlot]=4;

				Parent.Controls.Find("fpgb4",true).FirstOrDefault().Enabled = true;

				nextSlot++;

			}

			

			// Force feedback in DirectInput needs exclusive access. Background lets the effects
			// play while the form is not focused.
			Dev.SetCooperativeLevel(Parent, CooperativeLevelFlags.Exclusive | CooperativeLevelFlags.Background);

			f.Log("DX: Setting up rumble.");

			// An Acquire failure is only reported. The method still returns true and the device
			// stays assigned to its port.
			try{

				Dev.Properties.AxisModeAbsolute = true;

				Dev.Properties.AutoCenter = false;

				f.Log("DX: Properties set, do Acquire");

				Dev.Acquire();

				f.Log("DX:  Acquire done");

			}

			catch (Exception ex){f.mssg("DX: Acquiring direct X device failed. DX rumble functions will now work and produce ERROR IN APPLICATION messages. It is ok to continue using the API otherwise. This issue is normaly caused by a bad registery entry in FFB.");}

            return true;

        }





		

		/// <summary>
		/// Magnitude arrives as 0..255 with 128 as rest and is mapped onto the DirectInput range of
		/// about ±10000. For example, 255 becomes (127&lt;&lt;1)*39 = 9906, 0 becomes -9984, and
		/// 128 becomes 0.
		/// </summary>
		public static void Rumble(EffectObject eo, int player, int duration, int Magnitude, int motor, int spam){

			//middle point

			Magnitude -= 128;

			//shift left by 1

			Magnitude <<= 1;

			// mult by 39

			Magnitude *= 39;	

	

			// Dev stays null when the chosen port was not set up during Initialize; then nothing plays.
			Device Dev =  null;



			

			if(player == 1 && device1!=null){Dev =  device1;}

			if(player == 2 && device2!=null){Dev =  device2;}

			if(player == 3 && device3!=null){Dev =  device3;}

			if(player == 4 && device4!=null){Dev =  device4;}

			if(Dev == null){return;}



				//constant force effect

				if(motor == 1)

				{

					Effect eff = makeEffect(Dev,  EffectFlags.Spherical |EffectFlags.ObjectOffsets);

					eff.EffectType=EffectType.ConstantForce;

					eff.Constant = new ConstantForce {Magnitude = Magnitude};

					// DirectInput durations are in microseconds, so the caller's value is treated
					// as milliseconds. For example, 500 becomes 500000, which is half a second.
					duration = duration*1000; //<<- HERES THE TIME.

					eff.Duration=duration;



					try{

					    eo.SetParameters(eff,EffectParameterFlags.Start | EffectParameterFlags.TypeSpecificParameters | EffectParameterFlags.Duration);

						// The Start flag in SetParameters already plays the effect once. Each loop
						// pass restarts it, and a spam of 0 or less adds no restarts.
						for(int x=1;x<=spam;x++){eo.Start(1);}

					}

					catch (Exception e ){Console.WriteLine(e.ToString());}

				}

				//periodic effect

				if(motor == 2){



					Effect eff = makeEffect(Dev,  EffectFlags.Spherical |EffectFlags.ObjectOffsets);

					eff.EffectType=EffectType.Periodic;

					//define

					Periodic Peri = new Periodic();

					Peri.Magnitude=Magnitude;

					Peri.Offset=0;

					Peri.Period=0; //<ALWAYS SET TO 0

					Peri.Phase=0;

					//apply

					eff.Duration=duration * 1000;

					eff.Periodic=Peri;

					

					//play

					try{

						eo.SetParameters(eff,EffectParameterFlags.Start | EffectParameterFlags.TypeSpecificParameters | EffectParameterFlags.Duration);

						for(int x=1;x<=spam;x++){eo.Start(1);}

					}

					catch (Exception ex){Console.WriteLine(ex.ToString());}

				}

		}





		public static Microsoft.DirectX.DirectInput.Effect makeEffect(Device Dev, EffectFlags Flags)



        {



            //create effect

            int [] AxisComponents = null;



            // Every axis is ranged to ±5000, and up to the first two force-feedback actuators are
            // collected by offset.
            foreach (DeviceObjectInstance Instance in Dev.Objects)

            {

				//JOYSTICK OFFSETS

                if ((Instance.ObjectId & (int)DeviceObjectIdFlags.Axis) != 0)

                    Dev.Properties.SetRange(ParameterHow.ById, Instance.ObjectId, new InputRange(-5000, +5000));

                if ((Instance.Flags & (int)ObjectInstanceFlags.FFActuator) != 0)

                {

                    // add to enabled axis list

                    if (AxisComponents != null)

                    {

                        // The array grows by one per actuator found, and the loop stops once two
                        // are held.
                        int[] NewAxisComponents = new int[AxisComponents.Length + 1];

                        AxisComponents.CopyTo(NewAxisComponents, 0);

                        AxisComponents = NewAxisComponents;

                    }

                    else AxisComponents = new int[1];



                    AxisComponents[AxisComponents.Length - 1] = Instance.Offset;

                    // Limit to 2

                    if (AxisComponents.Length == 2) break;

                } // FFActuator

            } // loop axis objects

            // A device without force-feedback actuators gets an effect with none.
            if (AxisComponents == null) AxisComponents = new int[0];



            Effect effect = new Effect();

            effect.Flags = Flags;

            // These are defaults. Rumble overwrites Duration per call.
            effect.Duration = 100;

            effect.SamplePeriod = 0;

            // Volume Max

            effect.Gain = 10000;

            // No trigger

            effect.TriggerButton = -1;

            // interval

            effect.TriggerRepeatInterval = 0;

            // List of Axis

            effect.SetAxes(new int[1]);

            // The condition and direction arrays are sized to the actuator count, with one entry
            // per actuator. All-zero directions mean 0 degrees.
            effect.ConditionStruct = new Condition[AxisComponents.Length];



            // null = 0 degrees

            effect.SetDirection(new int[AxisComponents.Length]);

            effect.StartDelay = 0;

            return effect;



        }



		

		

		/// <summary>
		/// Motor 1 selects constant force and motor 2 selects periodic. Any other motor, a player
		/// outside 1..4, or an unset port returns null.
		/// </summary>
		public static Microsoft.DirectX.DirectInput.EffectObject setRumbleType(Control parent, int motor, int type, int player ){

		//make effect type for the appropriate device

		if(motor==1)

			{

			if(player == 1 && device1!=null){return InitializeForce(device1,EffectType.ConstantForce, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			if(player == 2 && device2!=null){return InitializeForce(device2,EffectType.ConstantForce, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			if(player == 3 && device3!=null){return InitializeForce(device3,EffectType.ConstantForce, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			if(player == 4 && device4!=null){return InitializeForce(device4,EffectType.ConstantForce, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			}



		else if(motor==2)

			{

			if(player == 1 && device1!=null){return InitializeForce(device1,EffectType.Periodic, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			if(player == 2 && device2!=null){return InitializeForce(device2,EffectType.Periodic, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			if(player == 3 && device3!=null){return InitializeForce(device3,EffectType.Periodic, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}

			if(player == 4 && device4!=null){return InitializeForce(device4,EffectType.Periodic, EffectFlags.Spherical | EffectFlags.ObjectOffsets);}



			}

		

		return null;





		}



		

		/// <summary>
		/// This builds a zero-magnitude effect of the requested type, ready for Rumble to fill in.
		/// It returns null if the device lists no matching effect or if creation throws.
		/// </summary>
		public static EffectObject InitializeForce(Device Dev, EffectType Type, EffectFlags Flags)

        {

            Effect effect = makeEffect(Dev, Flags);



            // get List of parameters

            EffectObject FFeffect = null;

            foreach (EffectInformation info in Dev.GetEffects(EffectType.All))

            {

                // If the device lists several effects of this type, the last one that is created
                // successfully is returned, and each one it replaces is disposed.
                if (DInputHelper.GetTypeCode(info.EffectType) == (int)Type)

                {

                    EffectObject last = FFeffect;


                    try 

                    {

                    // make constant Effect

                   	if(Type==EffectType.ConstantForce)

                    {

                    ConstantForce cf = new ConstantForce();

                    cf.Magnitude= 0;

                    effect.EffectType = EffectType.ConstantForce;

                    effect.Constant = cf;



                    FFeffect = new EffectObject(info.EffectGuid, effect, Dev);

                    }



                    // here is Periodic effect (Earthquake, motors)

                    if(Type==EffectType.Periodic)

                    {



                    Periodic per = new Periodic();

                    // where to start

                    per.Magnitude = 0;

                    // These starting values are replaced by Rumble's SetParameters before anything
                    // is played.
                    per.Offset = 1;

                    per.Phase = 1;

                    per.Period = 1;



                    effect.EffectType = EffectType.Periodic;

                    effect.Periodic = per;

                    FFeffect = new EffectObject(info.EffectGuid, effect, Dev);

                    }

					} 

                    catch (Exception ex) 

                    {

						System.Console.WriteLine(ex.ToString());

                    } // try to set

                    if (last != null && FFeffect != last) last.Dispose();



                } // Its the type we need? 



            } // each effect



        return FFeffect;

        } // InitialiseForce

		

		

		

    } // class

} // namespace
