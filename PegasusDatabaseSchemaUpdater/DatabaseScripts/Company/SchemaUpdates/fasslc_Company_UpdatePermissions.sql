-- Permissions of table [fasslc]: the roles get no grants beyond their membership.
SELECT ''
