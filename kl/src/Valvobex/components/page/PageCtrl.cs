/*
 * Drives a previous/next pager. setTotal and setPageSize compute the page count, refresh keeps the
 * current page in range and shows "current/total" in the label, and the buttons move one page and
 * dispatch UEvent.CHANGED. Listeners then read currentPage; changes made through setTotal or
 * setPageSize dispatch nothing.
 */
using Valvobex.events;
using System;
using System.Windows.Forms;

namespace Valvobex.components.page
{
    class PageCtrl : EventDispatcher
    {
        private Control _prev;
        private Control _next;
        private Label _label;
        private int _currentPage = 1;
        private int _totalPage = 1;
        private int _pageSize = 10;
        private int _total;

        public PageCtrl(Control prev, Label txtpage, Control next)
        {
            _prev = prev;
            _next = next;
            _label = txtpage;

            init();
        }

        private void init()
        {
            _prev.Click += _prev_Click;
            _next.Click += _next_Click;
        }

        public void setPageSize(int pageSize)
        {
            _pageSize = pageSize;
            // Sizes below 1 become 1, which also keeps the division in setTotal away from zero.
            if (_pageSize<1)
            {
                _pageSize = 1;
            }
            setTotal(_total);
        }

        public void setTotal(int total)
        {
            _total = total;
            // Rounds up so a partial last page counts: 25 items at 10 per page give 3 pages.
            _totalPage = (int)Math.Ceiling(total * 1.0 / _pageSize);
            refresh();
        }

        public int currentPage
        {
            get
            {
                return _currentPage;
            }
        }

        private void _next_Click(object sender, EventArgs e)
        {
            if (_currentPage<_totalPage)
            {
                _currentPage++;
            refresh();
                dispatchEvent(UEvent.CHANGED);
            }
        }

        private void _prev_Click(object sender, EventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                refresh();
                dispatchEvent(UEvent.CHANGED);
            }
        }

        private void refresh()
        {
            // A current page beyond a shrunken total moves to the last page. With no items the
            // count is 0, and both values then become 1, so the label reads "1/1".
            if (_currentPage > _totalPage)
            {
                _currentPage = _totalPage;
            }
            if (_totalPage==0)
            {
                _totalPage=_currentPage = 1;
            }
            _label.Text = _currentPage + "/" + _totalPage;
        }
    }
}
