-- Permissions of table [dmstype]: the roles get no grants beyond their membership.
SELECT ''
