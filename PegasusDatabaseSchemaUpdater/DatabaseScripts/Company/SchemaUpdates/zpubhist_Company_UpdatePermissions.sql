-- Permissions of table [zpubhist]: the roles get no grants beyond their membership.
SELECT ''
