/*
 * Runs a second thread that takes a Mutex with WaitOne while the main thread takes a Monitor lock
 * on the same Mutex object, each printing as it enters and leaves, then waits for that thread.
 */
using System;
using System.Linq;
using System.Threading;


namespace IncorrectCombinationOfMutexAndMonitor
{
    class Program
    {
        static void Main(string[] args)
        {
            // Mutex, Thread, Thread.Start, Thread.Join
            Mutex m = new Mutex();
            Thread t2 = new Thread(() =>
            {
                // The 100 ms delay lets Main usually reach its lock first.
                Thread.Sleep(100);
                Console.WriteLine("T2: before critical section");
                m.WaitOne();
                Console.WriteLine("T2: entered critical section (Mutex.WaitOne), sleeping ...");
                Thread.Sleep(2500);
                Console.WriteLine("T2: leaving critical section (Mutex.ReleaseMutex) ...");
                m.ReleaseMutex();
                Console.WriteLine("T2: after critical section");
            });
            t2.Start();


            Console.WriteLine("Main: before critical section");
            // Monitor locks the object, not the Mutex's wait handle, so T2's WaitOne does not wait
            // for this block.
            lock (m)
            {
                Console.WriteLine("Main: entered critical section (Monitor.Enter), sleeping ...");
                Thread.Sleep(2500);
                Console.WriteLine("Main: leaving critical section (Monitor.Exit) ...");
            }
            Console.WriteLine("Main: after critical section");


            // Main waits here until T2 has released the Mutex and printed its last line.
            t2.Join();




        }
    }
}
