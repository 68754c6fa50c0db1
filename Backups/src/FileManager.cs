/*
 * Opens text files for reading or writing without throwing. Each OpenFile returns true with an
 * open stream, or false with a null stream after recording the failure in IDB.Err. An access
 * denial gets code "7" and any other exception gets code "2", both with the exception message as
 * the description. The caller receives the open stream and is responsible for disposing it.
 */
using System;


using System.IO;



using BD;



namespace Backups

{
    class FileManager

    {

        #region Public methods

        /// <summary>

        /// Open a stream to write a file

        /// </summary>

        public static bool OpenFile(string path, out StreamWriter stream)

        {

            // Without append, an existing file is truncated and a missing one is created.
            return FileManager.OpenFile(path, out stream, false);

        }



        /// <summary>

        /// Open a stream to write a file

        /// </summary>

        public static bool OpenFile(string path, out StreamWriter stream, bool append)

        {

            // The UnauthorizedAccessException handler must stay ahead of the general one; C#
            // rejects a general catch placed before a more specific one.
            try

            {

                stream = new StreamWriter(path, append);

                return true;

            }

            catch (UnauthorizedAccessException ex)

            {

                stream = null;



                IDB.Err.Code = "7";

                IDB.Err.Description = ex.Message;

            }

            catch (Exception ex)

            {

                stream = null;



                IDB.Err.Code = "2";

                IDB.Err.Description = ex.Message;

            }



            return false;

        }



        /// <summary>

        /// Open a stream to read a file

        /// </summary>

        public static bool OpenFile(string path, out StreamReader stream)

        {

            // Same error recording as the writing overload; a missing file falls into the general
            // handler and gets code "2".
            try

            {

                stream = new StreamReader(path);

                return true;

            }

            catch (UnauthorizedAccessException ex)

            {

                stream = null;



                IDB.Err.Code = "7";

                IDB.Err.Description = ex.Message;

            }

            catch (Exception ex)

            {

                stream = null;



                IDB.Err.Code = "2";

                IDB.Err.Description = ex.Message;

            }



            return false;

        }

        #endregion



    }

}
