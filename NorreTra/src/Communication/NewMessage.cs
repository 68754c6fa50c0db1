namespace Communication
{
    /// <summary>
    /// Handles a message the communication (a terminal, the communication manager, a petition) has
    /// for the user.
    /// </summary>
    public delegate void NewMessage(object sender, NewMessageEventArgs e);
}
