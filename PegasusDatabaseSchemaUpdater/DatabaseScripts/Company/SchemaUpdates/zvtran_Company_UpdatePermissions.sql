-- Permissions of table [zvtran]: the roles get no grants beyond their membership.
SELECT ''
