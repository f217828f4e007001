-- Permissions of table [dmsession]: the roles get no grants beyond their membership.
SELECT ''
