/*
 * Process-wide singleton that holds a list of notice strings and reports how many there are.
 */
using System.Collections.Generic;

public class NoticeController {
    public static NoticeController instance = new NoticeController();
    public List<string> notices = new List<string>();

    public int GetNoticeCount() {
        return notices.Count;
    }
}
