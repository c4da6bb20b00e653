// Checks of the form fields (com_val), as the views call them.
var com_val = {
    // A field that must be filled (data-val="true") is marked invalid, with its message
    // (.invalid-feedback beside it), while it is empty.
    ValDirectControl: function () {
        $(document).on('blur keyup', '[data-val="true"]', function () {
            var empty = $.trim($(this).val()) === '';
            $(this).toggleClass('is-invalid', empty);
            $(this).siblings('.invalid-feedback').toggle(empty);
        });
    },

    // Lets only digits into a field (onkeypress).
    ValidateNumber: function (event) {
        var key = event.which || event.keyCode;
        return key < 32 || (key >= 48 && key <= 57);
    }
};
