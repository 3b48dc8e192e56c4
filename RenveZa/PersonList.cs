/*
 * Holds every customer's default person. The constructor fills it once from Person.getReader,
 * either with booking-derived property details or with person fields only.
 */
using System.Collections.Generic;
using System.Data.OleDb;

namespace RenveZa
{
    class PersonList : List<Person>
    {
        /// <summary>
        /// The bool's value is ignored; choosing this overload is enough to skip the booking query.
        /// </summary>
        public PersonList(bool without)
        {
            LoadAllWithoutAddress();
        }

        public PersonList()
        {
            LoadAll();
        }

        /// <summary>
        /// Each row's setPerson runs a separate booking query, so loading costs one extra query per
        /// person.
        /// </summary>
        public void LoadAll()
        {
            
            // Closing the reader closes its connection too.
            OleDbDataReader reader = Person.getReader();
            if ((reader != null) && (!reader.IsClosed))
            {
                while (reader.Read())
                {
                    Person addPerson = new Person();
                    if (reader != null)
                        addPerson.setPerson(reader);
                    Add(addPerson);
                }
                reader.Close();
            }
        }

        public void LoadAllWithoutAddress()
        {
            // Same loop as LoadAll, but fills the person fields only.
            OleDbDataReader reader = Person.getReader();
            if ((reader != null) && (!reader.IsClosed))
            {
                while (reader.Read())
                {
                    Person addPerson = new Person();
                    if (reader != null)
                        addPerson.setPersonWithoutAddress(reader);
                    Add(addPerson);
                }
                reader.Close();
            }
        }
    }
}
