using System;
using System.Linq;

namespace DUtilReasoning
{
    class Program
    {
        static void Main(string[] args)
        {
            double[] UtilSeed;
            double[] UtilProb;
            int[] Behavior;
            // Must equal the number of slots AssignNeeds fills and the number of cases in
            // ExecuteBehavior.
            int NumberOfElements = 5;
            double TempProb;

            //Variable Declaration
            double Thirst = 1;
            double Hunger = 2;
            double Sleep = 3;
            double Happiness = 4;
            double Morale;
            string Role = "hobo";


            //give the arrays a length
            UtilSeed = new double[NumberOfElements];
            UtilProb = new double[NumberOfElements];
            Behavior = new int[NumberOfElements];



            //New object Program, object named Test
            Program Test = new Program();


            //Calculate Morale
            Morale = Test.CalculateMorale(Thirst, Hunger, Sleep, Happiness);

            //Send all variables to UtilSeed array.
            Test.AssignNeeds(UtilSeed, Thirst, Hunger, Sleep, Happiness, Morale);

            //Test program to print out variables in the array
            Test.PrintArray(NumberOfElements, UtilSeed);

            //WeightBasedRandom method call
            Test.WeightBasedRandom(NumberOfElements, UtilSeed, UtilProb);

            //FindRandom gathers sum of prob, and finds a random value between 0 and sum of probabilities.
            TempProb = Test.FindRandom(NumberOfElements, UtilProb);

            //Execute Behavior
            Test.ExecuteBehavior(Role, Test.SubtractToZero(TempProb, UtilProb));
        }

        //Method for user input, used by InputToArray.(singular variable).
        private double TakeUserInput()
        {
            return Convert.ToDouble(Console.ReadLine());
        }

        //Batch method that takes the thirst, hunger, sleep, happiness and morale values and inputs them into an array.
        private void AssignNeeds(double[] UtilityValue, double Thirst, double Hunger, double Sleep, double Happiness, double Morale)
        {
            // The slot order must match the BehaviorID cases: 0 thirst, 1 hunger, 2 sleep, 3
            // happiness, 4 morale.
            UtilityValue[0] = Thirst;
            UtilityValue[1] = Hunger;
            UtilityValue[2] = Sleep;
            UtilityValue[3] = Happiness;
            UtilityValue[4] = Morale;

        }

        //Compute Moral.
        private double CalculateMorale(double Thirst, double Hunger, double Sleep, double Happiness)
        {

            // Morale is the plain sum of the four needs, so by default it is the largest entry and
            // gets the heaviest weight. With 1, 2, 3 and 4 it is 10.
            return Thirst + Hunger + Sleep + Happiness;
        }

        //Fills an array with user input.
        private void InputToArray(int NumberOfElements , double[] ArrayParam)
        {
            for (int i = 0; i < NumberOfElements; i++)
            {
                ArrayParam[i] = TakeUserInput();
            }
        }

        //Print function for testing.
        private void PrintArray(int NumberOfElements, double[] ArrayParam)
        {
            for (int i = 0; i < NumberOfElements; i++)
            {
                Console.WriteLine(ArrayParam[i] + "\n");
            }
        }

        //Calculate Probability Distribution
        private void WeightBasedRandom(int NumberOfElements, double[] ArrayUtility, double[] ArrayProbability)
         {
            for(int i = 0; i < NumberOfElements; i++)
            {
                //Utility value subtracted from sum of all values.
                double SumOfOthers = 0;
                for (int j = 0; j < NumberOfElements; j++)
                    {
                    SumOfOthers = SumOfOthers + ArrayUtility[j];  
                } 
                // Summing everything and then taking out the current entry gives the sum of the
                // others without a second conditional loop.
                SumOfOthers -= (ArrayUtility[i]);

            //Set the probability array = to utility/SumOfOthers.
                ArrayProbability[i] = (ArrayUtility[i] / SumOfOthers);
            Console.WriteLine("Probability value index " + i + " is at; " +  ArrayProbability[i] + "\n");
            Console.WriteLine("SumOfOthers value index " + i + " is at; " +  SumOfOthers + "\n");
            }
            
        }

        // Finds the computed total sum of probabilities.
        private double FindRandom(int NumberOfElements, double[] ArrayProbability)
        {
            double TempSum = 0;
            for (int i = 0; i < NumberOfElements; i++)
            {
                //Calculate total sum of the ArrayProbability
                TempSum = TempSum + ArrayProbability[i];
                Console.WriteLine("TempSum temporary value: " + TempSum);
            }

            //Find a random number between 0 and total value of TempSum
            double RandomResult = RandomDouble(TempSum);
            Console.WriteLine("The result of FindRandom is: " + RandomResult);
            return RandomResult;
        }

        //Takes the sum of probabilities, and burst out a random value between 0 and the sum of the probabilities
        private double RandomDouble(double max)
        {
            // Seeds from the low bits of the current clock ticks, so each call builds a fresh
            // generator.
            var rnd = new Random((int)DateTime.Now.Ticks);
            // NextDouble is in [0, 1), so the result is in [0, max) and never equals the total.
            return rnd.NextDouble() * max;
        }

        //Subtract RandomVal result of RandomDouble from the probability array
        private int SubtractToZero(double RandomVal, double[] ArrayProbability)
        {
            //Subtract Random Val from Array values, when it reaches below 0, return index.
            int i = 0;
            // Walks the weights in index order, taking each off the random value. The index whose
            // weight carries it below zero is picked, so each index is chosen in proportion to its
            // weight.
            while (RandomVal > 0)
            {
                RandomVal -= ArrayProbability[i];
                if(RandomVal < 0)
                {
                    Console.WriteLine("Index returned is at: " + i + "\n");
                    Console.WriteLine("RandomVal found is at: " + RandomVal);
                    return i;
                }
                else
                {
                    i++;
                }

            }
            // Reached when the value starts at exactly zero or lands on zero exactly, in which
            // case index 0 is chosen.
            return 0;

        }

        //Prints the execution behavior command depending upon the index received from SubtractToZero method.
        private void ExecuteBehavior(string RoleValue, int BehaviorID)
        {

            switch(BehaviorID)
            {
                case 0:
                    Console.WriteLine("I NEED A DRINK!");
                    break;
                case 1:
                    Console.WriteLine("I NEED FOOD!");
                    break;
                case 2:
                    Console.WriteLine("I NEED A NAP!");
                    break;
                case 3:
                    Console.WriteLine("I NEED ENTERTAINMENT!");
                    break;
                case 4:
                    // Index 4 (morale) means doing work, and the printed action depends on the
                    // role string. A role other than the three listed prints only this header
                    // line.
                    Console.WriteLine("I WILL PERFORM MY ROLE AS: ");
                    switch (RoleValue)
                    {
                        case "default":
                            Console.WriteLine("I WILL LOOK FOR A JOB!");
                            break;
                        case "miner":
                            Console.WriteLine("I WILL MINE SOME MINERALS!");
                            break;
                        case "hobo":
                            Console.WriteLine("I WILL BEG FOR CASH!");
                            break;
                    }// End of switch(Role)
                    break;

            }// End of switch(BehaviorID)
        }



    }
}
