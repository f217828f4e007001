-- Permissions of table [dmhelp]: the roles get no grants beyond their membership.
SELECT ''
